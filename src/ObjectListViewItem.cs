/*
 * A list view row that carries any object alongside its text and check state, both set once when
 * it is created.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    class ObjectListViewItem : System.Windows.Forms.ListViewItem
    {
        public object Object { get; private set; }

        public ObjectListViewItem(object obj, string text, bool isChecked)
            : base(text)
        {
            Checked = isChecked;
            Object = obj;
        }
    }
}
