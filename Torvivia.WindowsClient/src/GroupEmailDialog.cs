/*
 * Fills a container with group emails keyed by Guid and, when Ok is clicked, sends the container's
 * groups to the service in one update call. Before that call, one message predicate per group key
 * is registered with the main form. If the service reports an error, those predicates are removed
 * again; if it succeeds, each key is dropped from the group email cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public partial class GroupEmailDialog : TorviviaClientForm
    {
        public GroupEmailDialog()
        {
            this.InitializeComponent();
        }

        public GroupEmailDialog(Dictionary<Guid, List<GroupEmail>> resp)
        {
            // The designer must create groupEmailContainer before the loop below can add to it.
            this.InitializeComponent();
            foreach (KeyValuePair<Guid, List<GroupEmail>> kvp in resp)
            {
                // Each dictionary entry becomes one Add call, passing the list as an array
                // together with its key.
                groupEmailContainer.Add(kvp.Value.ToArray(), kvp.Key);
            }
        }

        private void GroupEmailDialogLoad(object sender, EventArgs e)
        {
            this.okButton.Image = Images16.Ok.Image;
            this.cancelButton.Image = Images16.Cancel.Image;
        }

        protected override void SetResources()
        {
            Text = ResourceStrings.Get("GroupEmailDialog.Title");
            helpLabel.Text = ResourceStrings.Get("GroupEmailDialog.HelpText");
            descriptionLabel.Text = ResourceStrings.Get("GroupEmailDialog.Description");
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            var emailGroups = groupEmailContainer.GetEmailGroups();
            // Maps each group key to the handle returned by AddMessagePredicate, so the handles
            // can be removed later.
            var guids = new SortedList<Guid, Guid>(emailGroups.Keys.Count, ZALVITRO.Utilities.GuidComparer.Instance);

            foreach (var guid in emailGroups)
            {
                guids[guid.Key] = Program.MainForm.AddMessagePredicate(ItemMessageType.NewGroupEmailsCreated
                                                                       , Guid.Empty
                                                                       , guid.Key);
            }

            var result = ServiceClient.TorviviaServiceClient.UpdateGroupEmails(new UpdateGroupEmailsArg
            {
                GroupEmails = emailGroups
            });

            if (result.Result == UpdateGroupEmailsResult.ErrorUpdatingGroupEmails)
            {
                // Only this result removes the predicates, using the handles stored as values.
                foreach (var guid in guids.Values)
                {
                    Program.MainForm.RemoveMessagePredicate(guid);
                }
            }
            if (result.Result == UpdateGroupEmailsResult.Successfully)
            {
                foreach (KeyValuePair<Guid, GroupEmail[]> emailGroup in emailGroups)
                {
                    Cache.GroupEmails.Remove(emailGroup.Key);
                }
            }
        }
    }
}
