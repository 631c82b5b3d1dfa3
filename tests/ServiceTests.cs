/*
 * Tests logging in through the configuration dialog, the channel guide tree and ServiceClient
 * directly, all against the TvService fixture. DoubleClick drives the guide's private handler, and
 * RecordsTests also uses it.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TTVProxy.TTVApi;
using Xunit;

[Collection("TV service")]
public class ServiceTests
{
    private readonly TvService service;

    public ServiceTests(TvService service)
    {
        this.service = service;
    }

    [Fact]
    public void TheDialogLogsInWithTheSampleAccountAndStaysOpenOnAWrongPassword()
    {
        Ui.Run(() =>
        {
            var context = new AppContext();
            var form = new ConfigurationForm(context);
            form.Show();
            Ui.Get<TextBox>(form, "addressBox").Text = "viewer@example.org";
            Ui.Get<TextBox>(form, "passwordBox").Text = "wrong";
            Ui.Get<Button>(form, "okButton").PerformClick();
            Assert.False(context.IsLoggedIn());
            Assert.True(form.Visible);

            Ui.Get<TextBox>(form, "passwordBox").Text = "secret";
            Ui.Get<Button>(form, "okButton").PerformClick();
            Assert.True(context.IsLoggedIn());
            Assert.False(form.Visible);
            // A new AppContext also reports a login, so the login is kept in the saved settings
            // and not only in this instance.
            Assert.True(new AppContext().IsLoggedIn());

            string address = AppContext.Settings.GetString("service", "address", null);
            // With nothing listening on a free port, no login can succeed, yet OK must still close
            // the dialog and keep the earlier session. The address is restored before the asserts
            // so that a failure does not leave it broken for later tests.
            AppContext.Settings.Set("service", "address", "http://127.0.0.1:" + Ui.FreePort() + "/");
            var again = new ConfigurationForm(context);
            again.Show();
            Ui.Get<Button>(again, "okButton").PerformClick();
            AppContext.Settings.Set("service", "address", address);
            Assert.False(again.Visible);
            Assert.True(context.IsLoggedIn());
        });
    }

    [Fact]
    public void TheGuideListsGroupsChannelsAndTheProgrammesNotEnded()
    {
        Ui.Run(() =>
        {
            var guide = new ChannelGuideForm(service.LoggedIn());
            guide.Show();
            var tree = Ui.Get<TreeView>(guide, "channelTree");
            Assert.Equal(new[] { "News", "Sport", "Movies" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal(new[] { "Morning News", "World Report" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));

            TreeNode channel = tree.Nodes[0].Nodes[0];
            DoubleClick(tree, channel);
            Assert.Equal(new[] { "Headlines", "Weather", "Evening edition" }, channel.Nodes.Cast<TreeNode>().Select(node => ((Epg)node.Tag).name));

            Epg picked = null;
            Channel pickedChannel = null;
            guide.EpgSelected += (epg, of) => { picked = epg; pickedChannel = of; };
            DoubleClick(tree, channel.Nodes[1]);
            Assert.Same(channel.Nodes[1].Tag, picked);
            Assert.Same(channel.Tag, pickedChannel);
            // A second double-click on an already expanded channel must not add its programmes
            // again.
            DoubleClick(tree, channel);
            Assert.Equal(3, channel.Nodes.Count);
            guide.Close();
        });
    }

    [Fact]
    public void TheServiceRefusesWithoutASession()
    {
        // Without a Login call the service answers 403 Forbidden, which reaches the caller as a
        // WebException.
        var error = Assert.Throws<WebException>(() => new ServiceClient().GetChannels());
        Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)error.Response).StatusCode);
        Assert.False(new ServiceClient().Login("viewer@example.org", "wrong"));
    }

    /// <summary>
    /// Acts as a double-click: selects the node, then calls the form's
    /// channelTree_NodeMouseDoubleClick by name with a left-button event whose click count is 2, at
    /// position 0,0.
    /// </summary>
    public static void DoubleClick(TreeView tree, TreeNode node)
    {
        tree.SelectedNode = node;
        Ui.Call(tree.FindForm(), "channelTree_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
    }
}
