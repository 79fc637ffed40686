// Stand-in for Infragistics WinForms (Infragistics.Win.UltraWinToolbars): a toolbar manager whose
// tools render as the buttons of a ToolStrip docked at the top of its container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool_)
        {
            Tool = tool_;
        }

        public ToolBase Tool { get; private set; }
    }

    /// <summary>The caption and tooltip of a tool, shown on its button.</summary>
    public class SharedProps
    {
        private readonly ToolStripButton button;

        internal SharedProps(ToolStripButton button_)
        {
            button = button_;
        }

        public string Caption
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public string ToolTipText
        {
            get { return button.ToolTipText; }
            set { button.ToolTipText = value; }
        }
    }

    public abstract class ToolBase
    {
        internal readonly ToolStripButton Button = new ToolStripButton();

        protected ToolBase(string key_)
        {
            Key = key_;
            SharedProps = new SharedProps(Button);
            SharedProps.Caption = key_;
        }

        public string Key { get; private set; }
        public SharedProps SharedProps { get; private set; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key_) : base(key_)
        {
        }
    }

    public class RootToolsCollection
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();
        private readonly UltraToolbarsManager manager;

        internal RootToolsCollection(UltraToolbarsManager manager_)
        {
            manager = manager_;
        }

        public ToolBase this[string key_]
        {
            get
            {
                ToolBase tool = tools.Find(t => t.Key == key_);
                if (tool == null) throw new KeyNotFoundException(key_);
                return tool;
            }
        }

        /// <summary>
        /// In this stub, every tool added here becomes a button on the manager's strip at once. In
        /// Infragistics, the root Tools collection only defines tools, and they show once added to
        /// a toolbar.
        /// </summary>
        public void Add(ToolBase tool_)
        {
            tools.Add(tool_);
            manager.AddButton(tool_);
        }
    }

    public class MenuSettings
    {
        public bool ForceSerialization { get; set; }
    }

    public class ToolbarSettings
    {
        private readonly ToolStrip strip;

        internal ToolbarSettings(ToolStrip strip_)
        {
            strip = strip_;
        }

        /// <summary>
        /// The getter reads the strip's flag, so a Default that was set reads back as True.
        /// Infragistics returns the value that was set, Default included.
        /// </summary>
        public DefaultableBoolean ShowToolTips
        {
            get { return strip.ShowItemToolTips ? DefaultableBoolean.True : DefaultableBoolean.False; }
            set { strip.ShowItemToolTips = value != DefaultableBoolean.False; }
        }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly ToolStrip strip = new ToolStrip();

        public UltraToolbarsManager(IContainer container_)
        {
            if (container_ != null) container_.Add(this);
            Tools = new RootToolsCollection(this);
            MenuSettings = new MenuSettings();
            ToolbarSettings = new ToolbarSettings(strip);
        }

        public event ToolClickEventHandler ToolClick;

        public RootToolsCollection Tools { get; private set; }
        public MenuSettings MenuSettings { get; private set; }
        public ToolbarSettings ToolbarSettings { get; private set; }

        /// <summary>The form or control whose top the toolbar takes.</summary>
        public Control DockWithinContainer
        {
            get { return strip.Parent; }
            set
            {
                strip.Dock = DockStyle.Top;
                value.Controls.Add(strip);
            }
        }

        internal void AddButton(ToolBase tool_)
        {
            tool_.Button.Click += (s, e) => { if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool_)); };
            strip.Items.Add(tool_.Button);
        }

        /// <summary>Clicks the tool, as the user does on its button.</summary>
        public void PerformClick(string key_)
        {
            Tools[key_].Button.PerformClick();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
