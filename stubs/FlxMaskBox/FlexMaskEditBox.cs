// Stand-in for the FlxMaskBox masked edit control (FlexMaskEditBox), built on the framework's
// MaskedTextBox. Its masks use '#' for a digit and take every other character literally, e.g.
// "(###) ###-####"; Text gives only what was typed, without the literals (the digits its callers
// compare and store, e.g. "2175550404"), or "" when nothing was typed.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FlxMaskBox
{
    public class FlexMaskEditBox : MaskedTextBox
    {
        public delegate void EnterEventHandler(object sender, EventArgs e);
        public delegate void LeaveEventHandler(object sender, EventArgs e);

        public new event EnterEventHandler Enter;
        public new event LeaveEventHandler Leave;

        private string _Mask = "";
        private Color _UnfocusedBackColor;

        public FlexMaskEditBox()
        {
            TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            CutCopyMaskFormat = MaskFormat.IncludeLiterals;
            FocusBackColor = Color.Empty;
        }

        /// <summary>'#' is a digit place; any other character is shown as it is.</summary>
        public new string Mask
        {
            get { return _Mask; }
            set
            {
                _Mask = value ?? "";
                StringBuilder mask = new StringBuilder();
                foreach (char c in _Mask)
                {
                    if (c == '#') mask.Append('9');
                    else if ("09#L?&CAa.,:/$<>|\\".IndexOf(c) >= 0) mask.Append('\\').Append(c);
                    else mask.Append(c);
                }
                base.Mask = mask.ToString();
                // Mono's MaskedTextBox puts the format back when its mask changes
                TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            }
        }

        public new string PromptChar
        {
            get { return base.PromptChar.ToString(); }
            set { base.PromptChar = string.IsNullOrEmpty(value) ? '_' : value[0]; }
        }

        public override string Text
        {
            get { return MaskedTextProvider != null && MaskedTextProvider.AssignedEditPositionCount == 0 ? "" : base.Text; }
            set { base.Text = value; }
        }

        public new bool WordWrap { get; set; }

        /// <summary>Back colour while the box has the focus; Color.Empty keeps BackColor.</summary>
        public Color FocusBackColor { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (Enter != null) Enter(this, e);
            _UnfocusedBackColor = BackColor;
            if (!FocusBackColor.IsEmpty) BackColor = FocusBackColor;
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!FocusBackColor.IsEmpty) BackColor = _UnfocusedBackColor;
            base.OnLeave(e);
            if (Leave != null) Leave(this, e);
        }
    }
}
