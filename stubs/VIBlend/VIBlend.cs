// Stand-in for the VIBlend WinForms controls, which can't be had here: the navigation pane and the
// circular button the dashboard's designer uses, as plain Windows Forms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VIBlend.Utilities
{
    public enum VIBLEND_THEME { OFFICE2010SILVER }
}

namespace VIBlend.WinForms.Controls
{
    public enum ButtonBorderStyle { NONE, SOLID }

    /// <summary>
    /// The extra properties are only stored; the button draws as a plain Button, with no round
    /// shape, border style or animation.
    /// </summary>
    public class vCircularButton : Button
    {
        public bool AllowAnimations { get; set; }
        public ButtonBorderStyle BorderStyle { get; set; }
        public Color FocusColor { get; set; }
        public byte RoundedCornersMask { get; set; }
        public string StyleKey { get; set; }
        public Point ImageAbsolutePosition { get; set; }
        public Utilities.VIBLEND_THEME VIBlendTheme { get; set; }
    }

    /// <summary>Stacks its items' headers and shows one item expanded at a time; a click on a header expands that item.</summary>
    public class vNavPane : Panel
    {
        private vNavPaneItem expanded;
        public List<vNavPaneItem> Items { get; } = new List<vNavPaneItem>();
        public Utilities.VIBLEND_THEME VIBlendTheme { get; set; }

        public vNavPaneItem ExpandedItem
        {
            get { return expanded ?? (Items.Count > 0 ? Items[0] : null); }
            set
            {
                expanded = value;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int top = 0;
            foreach (var item in Items)
            {
                item.Pane = this;
                int height = item == ExpandedItem ? Math.Max(vNavPaneItem.HeaderHeight, ClientSize.Height - vNavPaneItem.HeaderHeight * (Items.Count - 1)) : vNavPaneItem.HeaderHeight;
                item.SetBounds(0, top, ClientSize.Width, height);
                item.ItemPanel.Visible = item == ExpandedItem;
                top += height;
            }
            base.OnLayout(levent);
        }
    }

    public class vNavPaneItem : Panel
    {
        internal const int HeaderHeight = 30;
        private readonly Button header = new Button { Dock = DockStyle.Top, Height = HeaderHeight, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
        private readonly ToolTip tooltip = new ToolTip();
        internal vNavPane Pane;

        public vNavPaneItem()
        {
            ItemPanel.Dock = DockStyle.Fill;
            Controls.Add(ItemPanel);
            Controls.Add(header);
            header.Click += (sender, e) => { if (Pane != null) Pane.ExpandedItem = this; };
        }

        public Panel ItemPanel { get; } = new Panel();

        public string HeaderText
        {
            get { return header.Text; }
            set { header.Text = value; }
        }

        public string TooltipText
        {
            get { return tooltip.GetToolTip(header); }
            set { tooltip.SetToolTip(header, value); }
        }
    }
}
