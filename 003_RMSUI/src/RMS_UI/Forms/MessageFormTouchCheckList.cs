/*
 * Builds a modal touch-screen checklist. ShowDialog fills a three-column table with one tick box,
 * one value label and an optional picture per action, sets the button captions from the
 * MessageBoxButtons value, then blocks until a button closes the form. Every tick box reports to
 * Item_CheckedChanged, which enables the first button only when ticking is optional or every box
 * is ticked. The click handlers turn the pressed button and the chosen button set into the
 * DialogResult that ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RMS_UI.UI;

namespace RMS_UI.Forms
{
    /// <summary>
    /// Touch-screen checklist shown before a scan: one row per action (a tick box, its value and
    /// an optional picture), then a question and the buttons. ShowDialog returns the button pressed.
    /// </summary>
    public partial class MessageFormTouchCheckList : Form
    {
        /// <summary>
        /// Kept from ShowDialog so the click handlers can map a press back to Yes/No or OK/Cancel.
        /// </summary>
        MessageBoxButtons DialogButtons = MessageBoxButtons.OK;
        bool AllItemsMustBeChecked;
        ThemeControls _theme = new ThemeControls();

        /// <summary>
        /// Tick boxes of the rows currently shown, rebuilt on each ShowDialog and read by
        /// Item_CheckedChanged.
        /// </summary>
        List<CheckBox> CheckBoxes = new List<CheckBox>();

        public MessageFormTouchCheckList()
        {
            InitializeComponent();

            //Set Colours
            label_Title.BackColor = _theme.colour_Hatch1;
            this.BackColor = _theme.colour_Grey_Dark;
        }

        /// <summary>
        /// Shows one row per entry of Actions (with Values[i] and Images[i], either may be empty or
        /// null) under caption, and Question above the buttons. With AllItemsMustBeChecked the
        /// first button is enabled only once every row is ticked.
        /// </summary>
        public DialogResult ShowDialog(List<string> Actions, List<string> Values, List<Image> Images, string caption, string Question, MessageBoxButtons buttons, bool AllItemsMustBeChecked)
        {
            label_Title.Text = caption;
            label_Question.Text = Question;
            DialogButtons = buttons;
            this.AllItemsMustBeChecked = AllItemsMustBeChecked;

            // Clears the rows, row styles and tick boxes of an earlier call, so a reused form does
            // not keep old rows.
            tableLayoutPanel_Items.Controls.Clear();
            tableLayoutPanel_Items.RowStyles.Clear();
            CheckBoxes.Clear();
            tableLayoutPanel_Items.RowCount = Actions.Count;
            for (int i = 0; i < Actions.Count; i++)
            {
                tableLayoutPanel_Items.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                CheckBox item = new CheckBox { Text = Actions[i], AutoSize = true, MaximumSize = new Size(560, 0), Font = _theme.font_Small, Margin = new Padding(6) };
                item.CheckedChanged += Item_CheckedChanged;
                CheckBoxes.Add(item);
                tableLayoutPanel_Items.Controls.Add(item, 0, i);
                // Values or Images shorter than Actions leave those rows without a value or
                // picture: with 3 actions and 2 values, row 2 gets an empty label.
                tableLayoutPanel_Items.Controls.Add(new Label { Text = i < Values.Count ? Values[i] : "", AutoSize = true, Font = _theme.font_Small_Bold, Margin = new Padding(6) }, 1, i);
                if (i < Images.Count && Images[i] != null)
                    tableLayoutPanel_Items.Controls.Add(new PictureBox { Image = Images[i], SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(48, 48) }, 2, i);
            }

            switch (DialogButtons)
            {
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                    SetButtons("Yes", "No");
                    break;
                case MessageBoxButtons.OKCancel:
                    SetButtons("OK", "Cancel");
                    break;
                default:
                    // Any other button set, RetryCancel included, gets a single OK button here.
                    SetButtons("OK", null);
                    break;
            }
            // Sets the first button's state before any tick. With AllItemsMustBeChecked and at
            // least one row it starts disabled; with no rows TrueForAll on the empty list is true,
            // so it stays enabled.
            Item_CheckedChanged(this, EventArgs.Empty);
            return base.ShowDialog();
        }

        private void SetButtons(string first, string second)
        {
            button_1.Text = first;
            button_2.Text = second ?? "";
            button_2.Visible = second != null;
        }

        private void Item_CheckedChanged(object sender, EventArgs e)
        {
            button_1.Enabled = !AllItemsMustBeChecked || CheckBoxes.TrueForAll(c => c.Checked);
        }

        private void button_1_Click(object sender, EventArgs e)
        {
            // YesNoCancel shows only Yes and No, so it can return Yes or No but never Cancel.
            DialogResult = DialogButtons == MessageBoxButtons.YesNo || DialogButtons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            Close();
        }

        private void button_2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogButtons == MessageBoxButtons.YesNo || DialogButtons == MessageBoxButtons.YesNoCancel ? DialogResult.No : DialogResult.Cancel;
            Close();
        }
    }
}
