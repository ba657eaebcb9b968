namespace StreamingServerServiceConfigurationToolWCF
{
    public class UIComboItem
    {
        private readonly string _text;

        public int Value { get; private set; }

        public UIComboItem(int value, string text)
        {
            Value = value;
            _text = text;
        }

        /// <summary>
        /// A combo box shows the text.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
    }
}
