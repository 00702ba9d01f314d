using System.Windows.Forms;

namespace Tests
{
    /// <summary>A control of a screen or dialog found by its name, and a button pressed, as a user would.</summary>
    public static class Ui
    {
        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)Find(parent, name);
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }
    }
}
