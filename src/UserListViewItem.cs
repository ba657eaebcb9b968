/*
 * A list view row that shows a user's name as its text, keeps a checked state and holds the user
 * object.
 */
using Melledor.StreamingServer.Comms.WCF;

namespace StreamingServerServiceConfigurationToolWCF
{
    class UserListViewItem : System.Windows.Forms.ListViewItem
    {
        public User User { get; private set; }

        public UserListViewItem(User user, bool isChecked)
            : base(user.Name)
        {
            Checked = isChecked;
            User = user;

        }
    }
}
