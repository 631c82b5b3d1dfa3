/*
 * Shows the client's channels as a tree grouped by group name, loads a channel's programme guide
 * under it on double-click, and reports a double-clicked programme to subscribers. On load, each
 * group becomes a top-level node holding one node per channel. Double-clicking a channel fetches
 * its guide, replaces its children with programmes that have not ended, and toggles the node.
 * Double-clicking a programme raises EpgSelected with that programme and the channel of its parent
 * node. Each node's Tag holds its group name, channel or programme, and the handlers branch on
 * that type.
 */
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

	public ChannelGuideForm(AppContext context)
	{
		appContext = context;
		InitializeComponent();
	}

	protected virtual void OnEpgSelected(TTVProxy.TTVApi.Epg epg, TTVProxy.TTVApi.Channel channel)
	{
		if (EpgSelected != null) EpgSelected(epg, channel);
	}

	private void ChannelGuideForm_Load(object sender, EventArgs e)
	{
		List<TTVProxy.TTVApi.Channel> channels = appContext.Service.Client.GetChannels();
		foreach (IGrouping<string, TTVProxy.TTVApi.Channel> group in channels.GroupBy(GetGroupName))
		{
			if (channelTree == null) break;
			TreeNode groupNode = new TreeNode("") {
				Tag = group.Key,
				Text = group.Key
			};
			channelTree.Nodes.Add(groupNode);
			foreach (TTVProxy.TTVApi.Channel channel in group)
			{
				TreeNode channelNode = new TreeNode(" ");
				channelNode.Tag = channel;
				channelNode.Text = channel.name;
				groupNode.Nodes.Add(channelNode);
			}
		}
	}

	private void channelTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
	{
		// A top-level node with no children is ignored while a node is selected.
		if (e.Node.GetNodeCount(true) == 0 && e.Node.Level == 0 && channelTree.SelectedNode != null)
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
			if (channelTree.SelectedNode.Tag is TTVProxy.TTVApi.Epg)
			{
				// Programme nodes are only added under channel nodes, so the parent's Tag is the
				// channel.
				OnEpgSelected((TTVProxy.TTVApi.Epg)channelTree.SelectedNode.Tag, (TTVProxy.TTVApi.Channel)channelTree.SelectedNode.Parent.Tag);
			}
		}
	}

	private static string GetGroupName(TTVProxy.TTVApi.Channel channel)
	{
		return channel.group_name;
	}

	private void LoadEpg(TTVProxy.TTVApi.Channel channel, TreeNode node)
	{
		List<TTVProxy.TTVApi.Epg> list = appContext.Service.Client.GetEpg(channel.GetEpgId());
		// Clearing first means a repeated double-click reloads the guide instead of adding
		// duplicate nodes.
		node.Nodes.Clear();
		if (list.Count == 0)
		{
			TTVProxy.TTVApi.Epg epg = new TTVProxy.TTVApi.Epg();
			epg.name = "";
			epg.StartTime = DateTime.Now;
			// Midnight tomorrow minus one tick, so the placeholder runs from now to
			// 23:59:59.9999999 today.
			epg.EndTime = DateTime.Today.AddDays(1.0).AddTicks(-1L);
			epg.channel_id = 0;
			TreeNode emptyNode = new TreeNode(string.Format("", epg.StartTime.ToShortTimeString(), epg.EndTime.ToShortTimeString(), epg.name))
			{
				Tag = epg
			};
			channelTree.Invoke((MethodInvoker)delegate { node.Nodes.Add(emptyNode); });
		}
		else
		{
			foreach (TTVProxy.TTVApi.Epg epg in list.Where(IsNotFinished))
			{
				TreeNode programmeNode = new TreeNode(string.Format("", epg.StartTime.ToShortTimeString(), epg.EndTime.ToShortTimeString(), epg.name));
				programmeNode.Tag = epg;
				node.Nodes.Add(programmeNode);
			}
		}
		// Toggle expands a collapsed node or collapses an expanded one, so every reload flips the
		// node's state.
		channelTree.Invoke((MethodInvoker)node.Toggle);
	}

	private void channelTree_AfterSelect(object sender, TreeViewEventArgs e)
	{
	}

	private static bool IsNotFinished(TTVProxy.TTVApi.Epg epg)
	{
		// A programme ending at 14:00 still shows at 13:59 and is dropped once the time is past
		// 14:00.
		return epg.EndTime >= DateTime.Now;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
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
