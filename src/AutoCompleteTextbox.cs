/*
 * Wraps a text box and a list box in one control: typing into the text box filters the pairs given
 * to SetDataList into the list box. The list is shown below the text by growing the control's
 * height, and hidden by shrinking it back. An entry matches when the trimmed input, ignoring case,
 * starts its key or its value, and the list always shows the pair's value. Down moves focus into
 * the list. Enter in either box, or a click in the list, copies the selected value into the text
 * box, selects all of it and closes the list. The popupList flag decides whether a text change
 * filters at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoCompleteTextbox
{
    public partial class AutoCompleteTextbox : UserControl
    {
        /// <summary>
        /// Searched on every text change; stays null until SetDataList is called, and while null,
        /// typing never opens the list.
        /// </summary>
        private List<KeyValuePair<string, string>> m_dictData;
        /// <summary>
        /// When false, textBox1_TextChanged returns at once; Load sets it true.
        /// </summary>
        private bool popupList;

        public AutoCompleteTextbox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter turns popupList off around the assignment so that the TextChanged it raises
        /// does not open the list, then leaves it true whatever it was before.
        /// </summary>
        [Browsable(true)]
        public string Text
        {
            get
            {
                return textBox1.Text;
            }

            set 
            {
                popupList = false;
                textBox1.Text = value;
                popupList = true;
            }
        }

        [Browsable(true)]
        public int SelectionStart
        {
            get
            {
                return textBox1.SelectionStart;
            }

            set
            {
                textBox1.SelectionStart = value;
            }
        }

        [Browsable(true)]
        public int SelectionLength
        {
            get
            {
                return textBox1.SelectionLength;
            }

            set
            {
                textBox1.SelectionLength = value;
            }
        }

        /// <summary>
        /// Sets both inner boxes so the typed text and the list rows share one font, and reads it
        /// back from the text box.
        /// </summary>
        [Browsable(true)]
        public override Font Font
        {
            get
            {
                return textBox1.Font;
            }

            set
            {
                textBox1.Font = value;
                listBox1.Font = value;
            }
        }

        /// <summary>
        /// Lets the host stop or resume filtering while typing; setting Text resets it to true.
        /// </summary>
        public bool PopupList
        {
            get
            {
                return popupList;
            }

            set
            {
                popupList = value;
            }
        }

        /// <summary>
        /// Places the list directly under the text box and starts collapsed at height 21, so only
        /// the text box shows.
        /// </summary>
        private void AutoCompleteTextbox_Load(object sender, EventArgs e)
        {
            textBox1.Visible = true;
            listBox1.Visible = false;
            textBox1.Width = Width;
            listBox1.Width = Width;
            textBox1.Top = 0;
            textBox1.Left = 0;
            listBox1.Top = textBox1.Height;
            listBox1.Left = 0;
            listBox1.Height = 200;
            listBox1.ItemHeight = 20;
            Height = 21;
            popupList = true;

        }

        private void AutoCompleteTextbox_Resize(object sender, EventArgs e)
        {
            textBox1.Width = Width;
            listBox1.Width = Width;
        }

        /// <summary>
        /// Keeps the caller's list rather than a copy, so later changes to it take effect on the
        /// next keystroke.
        /// </summary>
        public void SetDataList(List<KeyValuePair<string, string>> dictData)
        {
            m_dictData = dictData;
        }

        /// <summary>
        /// The list lies inside the control's bounds, so the control must grow or the list is
        /// clipped. Selecting the first row lets Enter pick at once.
        /// </summary>
        private void ShowListBox()
        {
            listBox1.Visible = true;
            Height = textBox1.Height + listBox1.Height;
            if (-1 == listBox1.SelectedIndex)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        private void HideListBox()
        {
            listBox1.Visible = false;
            // Same collapsed height as set in Load.
            Height = 21;
        }

        private void SelectTextbox()
        {
            // Selecting all the text after a pick lets the next keystroke replace it.
            textBox1.SelectionStart = 0;
            textBox1.SelectionLength = textBox1.Text.Length;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (false == popupList)
            {
                return;
            }

            string strInput = textBox1.Text.Trim();
            if (null != m_dictData)
            {
                if (false == string.IsNullOrEmpty(strInput))
                {
                    // The list is rebuilt from scratch on every change.
                    listBox1.Items.Clear();
                    foreach (KeyValuePair<string, string> kvp in m_dictData)
                    {
                        string strKey = kvp.Key;
                        // Compares only as many leading characters as the shorter string has: with
                        // input "ab", key "Abc" gives "ab" == "ab" and matches, while key "a"
                        // gives "a" against "ab" and fails, so a key shorter than the input never
                        // matches.
                        int nKeyLength = strKey.Length > strInput.Length ? strInput.Length : strKey.Length;
                        if (strKey.Substring(0, nKeyLength).ToLower() == strInput.ToLower())
                        {
                            listBox1.Items.Add(kvp.Value);
                            // One row per pair: a key match skips the value test.
                            continue;
                        }

                        string strValue = kvp.Value;
                        int nValueLength = strValue.Length > strInput.Length ? strInput.Length : strValue.Length;
                        if (strValue.Substring(0, nValueLength).ToLower() == strInput.ToLower())
                        {
                            listBox1.Items.Add(kvp.Value);
                        }
                    }
                    if (listBox1.Items.Count > 0)
                    {
                        ShowListBox();
                    }
                    else
                    {
                        HideListBox();
                    }
                }
                else
                {
                    // Blank or whitespace-only input closes the list.
                    HideListBox();
                }
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Down == e.KeyCode)
            {
                // Down only moves focus when the list is shown; otherwise the key is left to the
                // text box.
                if (listBox1.Visible)
                {
                    listBox1.Focus();
                }
            }
            else if (Keys.Return == e.KeyCode && -1 != listBox1.SelectedIndex)
            {
                if (listBox1.Visible)
                {
                    textBox1.Text = (string)listBox1.SelectedItem;
                    SelectTextbox();
                    HideListBox();
                    // Marks Enter as handled so the text box takes no further action on it.
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the list once focus leaves the whole control, so an open list does not stay over
        /// the form.
        /// </summary>
        private void AutoCompleteTextbox_Leave(object sender, EventArgs e)
        {
            HideListBox();
        }

        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode && -1 != listBox1.SelectedIndex)
            {
                textBox1.Text = (string)listBox1.SelectedItem;
                SelectTextbox();
                HideListBox();
                e.Handled = true;
            }
        }

        private void listBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // The click has already moved the selection, so the clicked row's value is taken.
            if (-1 != listBox1.SelectedIndex)
            {
                textBox1.Text = (string)listBox1.SelectedItem;
                SelectTextbox();
                HideListBox();
            }
        }
    }
}
