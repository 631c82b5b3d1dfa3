using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ChannelGuideForm : Form
{
	public delegate void EpgSelectedHandler(TTVProxy.TTVApi.Epg epg, TTVProxy.TTVApi.Channel channel);

	public event EpgSelectedHandler EpgSelected;

	private AppContext appContext;
	private IContainer components;
	private TreeView channelTree;

	public ChannelGuideForm(AppContext k)
	{
		appContext = k;
		InitializeComponent();
	}

	protected virtual void OnEpgSelected(TTVProxy.TTVApi.Epg epg, TTVProxy.TTVApi.Channel channel)
	{
		if (EpgSelected != null) EpgSelected(epg, channel);
	}

	private void ChannelGuideForm_Load(object k, EventArgs l)
	{
		List<TTVProxy.TTVApi.Channel> m = appContext.Service.Client.GetChannels();
		// GroupBy keeps the order in which each category first appears in the channel list.
		foreach (IGrouping<string, TTVProxy.TTVApi.Channel> group in m.GroupBy(new Func<TTVProxy.TTVApi.Channel, string>(GetGroupName)))
		{
			if (channelTree == null) break;
			TreeNode treeNode2 = new TreeNode("") {
				Tag = group.Key,
				Text = group.Key
			};
			channelTree.Nodes.Add(treeNode2);
			foreach (TTVProxy.TTVApi.Channel Channel in group)
			{
				TreeNode treeNode = new TreeNode(" ");
				treeNode.Tag = Channel;
				treeNode.Text = Channel.name;
				TreeNode item = treeNode;
				treeNode2.Nodes.Add(item);
			}
		}
	}

	private void channelTree_NodeMouseDoubleClick(object k, TreeNodeMouseClickEventArgs l)
	{
		// A category node with no channels has nothing to open.
		if (l.Node.GetNodeCount(true) == 0 && l.Node.Level == 0 && channelTree.SelectedNode != null)
		{
			return;
		}
		if (channelTree.SelectedNode != null && channelTree.SelectedNode.Tag is TTVProxy.TTVApi.Channel)
		{
			LoadEpg((TTVProxy.TTVApi.Channel)channelTree.SelectedNode.Tag, channelTree.SelectedNode);
			return;
		}
		if (channelTree.SelectedNode != null)
		{
			TreeNode selectedNode = channelTree.SelectedNode;
			if (selectedNode.Tag is TTVProxy.TTVApi.Epg)
			{
				// Programme nodes are only ever added under a channel node, so the parent's Tag is
				// the channel.
				OnEpgSelected((TTVProxy.TTVApi.Epg)channelTree.SelectedNode.Tag, (TTVProxy.TTVApi.Channel)channelTree.SelectedNode.Parent.Tag);
			}
		}
	}

	private static string GetGroupName(TTVProxy.TTVApi.Channel k)
	{
		return k.group_name;
	}

	private void LoadEpg(TTVProxy.TTVApi.Channel k, TreeNode l)
	{
		List<TTVProxy.TTVApi.Epg> list = appContext.Service.Client.GetEpg(k.GetEpgId());
		l.Nodes.Clear();
		if (list.Count == 0)
		{
			TTVProxy.TTVApi.Epg val = new TTVProxy.TTVApi.Epg();
			val.name = "";
			val.StartTime = DateTime.Now;
			// The end is one tick before tomorrow's midnight, so a request at 21:15 gives a
			// placeholder running from 21:15 to 23:59:59.9999999 today.
			val.EndTime = DateTime.Today.AddDays(1.0).AddTicks(-1L);
			val.channel_id = 0;
			TTVProxy.TTVApi.Epg epg = val;
			TreeNode emptyNode = new TreeNode(string.Format("", epg.StartTime.ToShortTimeString(), epg.EndTime.ToShortTimeString(), epg.name))
			{
				Tag = epg
			};
			channelTree.Invoke((MethodInvoker)delegate { l.Nodes.Add(emptyNode); });
		}
		else
		{
			// Only entries not yet ended are added, so a channel whose entries have all finished
			// gets no children and no placeholder.
			foreach (TTVProxy.TTVApi.Epg Epg in list.Where(new Func<TTVProxy.TTVApi.Epg, bool>(IsNotFinished)))
			{
				string text2 = string.Format("", Epg.StartTime.ToShortTimeString(), Epg.EndTime.ToShortTimeString(), Epg.name);
				TreeNode treeNode = new TreeNode(text2);
				treeNode.Tag = Epg;
				l.Nodes.Add(treeNode);
			}
		}
		channelTree.Invoke((MethodInvoker)l.Toggle);
	}

	private void channelTree_AfterSelect(object k, TreeViewEventArgs l)
	{
	}

	private static bool IsNotFinished(TTVProxy.TTVApi.Epg k)
	{
		// An entry ending exactly now still counts as not finished.
		return k.EndTime >= DateTime.Now;
	}

	protected override void Dispose(bool k)
	{
		if (k && components != null)
		{
			components.Dispose();
		}
		base.Dispose(k);
	}

	private void InitializeComponent()
	{
		channelTree = new TreeView();
		SuspendLayout();
		channelTree.Dock = DockStyle.Fill;
		channelTree.Location = new Point(0, 0);
		channelTree.Name = "";
		channelTree.Size = new Size(284, 261);
		channelTree.TabIndex = 0;
		channelTree.AfterSelect += channelTree_AfterSelect;
		channelTree.NodeMouseDoubleClick += channelTree_NodeMouseDoubleClick;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(284, 261);
		base.Controls.Add(channelTree);
		base.Name = "";
		Text = "";
		Load += ChannelGuideForm_Load;
		ResumeLayout(false);
	}
}
