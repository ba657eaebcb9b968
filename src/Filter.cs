/*
 * Holds one filter clause as an operator, field and value, and renders it either for display or as
 * a pipe-separated record that FilterHelper parses back.
 */
namespace StreamingServerServiceConfigurationToolWCF
{
    public class Filter
    {
        private enFilterOperator _filterOperator;
        private string _filterField = "";
        private string _filterValue = "";

        public Filter()
        {
        }

        public Filter(enFilterOperator op, string field, string value)
        {
            this._filterOperator = op;
            this._filterField = field;
            this._filterValue = value;
        }

        public enFilterOperator Operator
        {
            get => this._filterOperator;
            set => this._filterOperator = value;
        }

        public string FilterField
        {
            get => this._filterField;
            set => this._filterField = value;
        }

        public string FilterValue
        {
            get => this._filterValue;
            // Pipes are stripped because FilterStringOutput uses them as separators; the
            // constructor assigns the field directly and skips this step.
            set => this._filterValue = value.Replace("|", "");
        }

        public override string ToString()
        {
            // A NONE clause shows its field and value, e.g. "Source = cam1"; an AND or OR clause
            // shows only the operator name.
            if (this._filterOperator == enFilterOperator.NONE)
                return string.Format("{0} = {1}", this.FilterField, this.FilterValue);
            return this._filterOperator.ToString();
        }

        public string FilterStringOutput => string.Format("{0}|{1}|{2}", this.Operator.ToString(), this.FilterField, this.FilterValue);
    }
}
