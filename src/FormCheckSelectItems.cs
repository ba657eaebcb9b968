/*
 * Dialog that lists the given items under a caller-set title and prompt; SelectedItems then
 * returns the ones whose Checked flag is set, in list order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormCheckSelectItems : Form
    {
        public FormCheckSelectItems(string title, string prompt, List<ObjectListViewItem> items)
        {
            InitializeComponent();
            Text = title;
            labelPrompt.Text = prompt;
            // The items keep the given order; a null list throws here.
            listItems.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// The items left checked.
        /// </summary>
        public List<ObjectListViewItem> SelectedItems
        {
            // Built anew on each read, so it reflects the checks at the moment it is read.
            get { return listItems.Items.Cast<ObjectListViewItem>().Where(item => item.Checked).ToList(); }
        }
    }
}
