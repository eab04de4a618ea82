// Stand-in for the Telerik WinForms controls, which cannot be had here: only the types and members
// that the forms call, built on Windows Forms, so that the forms show and the status label shows
// its text. No theming is done.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>An element of a Telerik control; here a status strip label.</summary>
    public class RadItem : ToolStripStatusLabel
    {
    }

    /// <summary>The root element of a RadForm: its values are kept, not drawn.</summary>
    public class RootRadElement
    {
        public bool ApplyShapeToControl { get; set; }
        public Color ForeColor { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public enum RadStatusBarLayoutStyle { Stack, StackVertical, Overflow }

    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement rootElement = new RootRadElement();

        public RootRadElement RootElement { get { return rootElement; } }
        public string ThemeName { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        public new RadStatusBarLayoutStyle LayoutStyle { get; set; }

        public void SetSpring(RadItem item, bool spring)
        {
            item.Spring = spring;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadLabelElement : RadItem
    {
        public bool TextWrap { get; set; }
    }

    public class RadComboBoxItem : RadItem
    {
    }
}
