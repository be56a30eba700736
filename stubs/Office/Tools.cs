// Stand-in for the VSTO runtime (Microsoft.Office.Tools, .Ribbon, .Outlook) and Office's
// RibbonControlSize, which can't be had here: ribbons as plain objects the host shows as tool bars,
// task panes as plain user controls the host docks, and the add-in base with Startup and Shutdown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;
        private bool visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        internal CustomTaskPaneCollection Collection;

        public UserControl Control { get; }
        public string Title { get; set; }
        public event EventHandler VisibleChanged;

        /// <summary>May be set from any thread: the change runs on the thread that made the pane, as VSTO marshals it.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (uiContext != null && SynchronizationContext.Current != uiContext)
                {
                    uiContext.Send(_ => Visible = value, null);
                    return;
                }
                if (visible == value)
                    return;
                visible = value;
                Collection.OnShowing(this);
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        /// <summary>Raised before a pane's VisibleChanged: the host shows or hides the pane's window first, as Office does.</summary>
        public event Action<CustomTaskPane> Showing;

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title) { Collection = this };
            Add(pane);
            return pane;
        }

        internal void OnShowing(CustomTaskPane pane) => Showing?.Invoke(pane);
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() => ribbonFactory;
    }

    /// <summary>The add-in base: the host calls OnStartup and OnShutdown as Outlook loads and unloads the add-in.</summary>
    public class OutlookAddInBase
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;
        public CustomTaskPaneCollection CustomTaskPanes { get; } = new CustomTaskPaneCollection();
        public RibbonBase[] Ribbons { get; private set; } = new RibbonBase[0];

        protected virtual RibbonBase[] CreateRibbonObjects() => new RibbonBase[0];

        public void OnStartup()
        {
            Ribbons = CreateRibbonObjects();
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType { Custom = 0, Office = 1 }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; }
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;

        /// <summary>What a click on the control in the host's ribbon does.</summary>
        public virtual void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonButton : RibbonControl { }

    public class RibbonToggleButton : RibbonControl
    {
        public bool Checked { get; set; }

        /// <summary>A click toggles the button before its handler runs, as Office does.</summary>
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        /// <summary>The windows the ribbon shows in, such as "Microsoft.Outlook.Mail.Compose".</summary>
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }

        protected T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();

        /// <summary>One ribbon of each kind serves every window here, so the collection is the same for each.</summary>
        protected T GetRibbonContextCollection<T>(object window) where T : RibbonCollectionBase => (T)this;
    }
}
