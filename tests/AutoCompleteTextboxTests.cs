/*
 * Drives the control as a host does: on a shown Form, through the inner boxes' own event methods,
 * so that the designer's wiring is what runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoCompleteTextbox.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so every test gets its own form and control. It
    /// calls Dispose after each test, which closes that form.
    /// </summary>
    public class AutoCompleteTextboxTests : IDisposable
    {
        private readonly Form m_form = new Form();
        private readonly AutoCompleteTextbox m_control = new AutoCompleteTextbox();
        private readonly TextBox m_textBox;
        private readonly ListBox m_listBox;
        /// <summary>
        /// Both "SH" and "SZ" pairs start with S, so the single letter "s" matches two rows.
        /// "BJ"/"Beijing" matches neither, which the filtering tests rely on.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> m_dictData = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("SH", "Shanghai"),
            new KeyValuePair<string, string>("SZ", "Shenzhen"),
            new KeyValuePair<string, string>("BJ", "Beijing"),
        };

        /// <summary>
        /// The inner boxes are found by their designer names "textBox1" and "listBox1", and the
        /// cast throws if either is absent. The extra TextBox gives focus a place to go outside the
        /// control.
        /// </summary>
        public AutoCompleteTextboxTests()
        {
            m_control.Width = 120;
            m_form.Controls.Add(m_control);
            m_form.Controls.Add(new TextBox { Left = 150 });
            m_textBox = (TextBox)m_control.Controls["textBox1"];
            m_listBox = (ListBox)m_control.Controls["listBox1"];
            // The form is shown before any test runs so handles exist; Focus() and Focused only
            // take effect on created, visible controls.
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        /// <summary>
        /// Invokes Control's protected On… method by name, which raises the event so the control's
        /// own handlers run. A misspelled name makes GetMethod return null and Invoke then throw.
        /// </summary>
        private static void Raise(Control control, string strMethod, EventArgs e)
        {
            typeof(Control).GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Cast&lt;string&gt; throws if any row is not a string, so reading rows also checks that
        /// the list holds plain strings.
        /// </summary>
        private string[] Rows()
        {
            return m_listBox.Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// The tests treat 21 as the collapsed height, with only the text box row showing.
        /// </summary>
        private void AssertClosed()
        {
            Assert.False(m_listBox.Visible);
            Assert.Equal(21, m_control.Height);
        }

        /// <summary>
        /// A pick must leave the whole value selected, from index 0 for its full length, with the
        /// list closed.
        /// </summary>
        private void AssertPicked(string strValue)
        {
            Assert.Equal(strValue, m_textBox.Text);
            Assert.Equal(0, m_textBox.SelectionStart);
            Assert.Equal(strValue.Length, m_textBox.SelectionLength);
            AssertClosed();
        }

        /// <summary>
        /// The width of 120 set in the constructor must reach both boxes on load, and a later
        /// change to 160 must be passed on again.
        /// </summary>
        [Fact]
        public void LoadPlacesTheBoxesAndResizeKeepsTheirWidth()
        {
            AssertClosed();
            Assert.Equal(0, m_textBox.Top);
            Assert.Equal(120, m_textBox.Width);
            Assert.Equal(120, m_listBox.Width);
            m_control.Width = 160;
            Assert.Equal(160, m_textBox.Width);
            Assert.Equal(160, m_listBox.Width);
        }

        [Fact]
        public void TypingListsEachMatchingPairsValueOnce()
        {
            m_control.SetDataList(m_dictData);
            // The padded " s " still matches, so the expected filter trims input and ignores case.
            m_textBox.Text = " s ";
            Assert.Equal(new[] { "Shanghai", "Shenzhen" }, Rows());
            Assert.True(m_listBox.Visible);
            // Open height is the text box plus the list, and the first row comes preselected.
            Assert.Equal(m_textBox.Height + m_listBox.Height, m_control.Height);
            Assert.Equal(0, m_listBox.SelectedIndex);

            // By key alone, then by value alone: the key "SH" is shorter than "shen" and fails.
            m_textBox.Text = "SZ";
            Assert.Equal(new[] { "Shenzhen" }, Rows());
            m_textBox.Text = "shen";
            Assert.Equal(new[] { "Shenzhen" }, Rows());
        }

        /// <summary>
        /// After "s" opens the list, a non-matching "x" and a blank "  " must each close it again.
        /// </summary>
        [Fact]
        public void NoMatchOrBlankInputClosesTheList()
        {
            m_control.SetDataList(m_dictData);
            m_textBox.Text = "s";
            m_textBox.Text = "x";
            AssertClosed();
            m_textBox.Text = "s";
            m_textBox.Text = "  ";
            AssertClosed();
        }

        /// <summary>
        /// Before SetDataList, typing opens nothing. A pair added to the caller's list after the
        /// call is still found, so the test expects the control to search that same list.
        /// </summary>
        [Fact]
        public void TheCallersListIsSearchedAndNoListNeverOpens()
        {
            m_textBox.Text = "s";
            AssertClosed();
            m_control.SetDataList(m_dictData);
            m_dictData.Add(new KeyValuePair<string, string>("GZ", "Guangzhou"));
            m_textBox.Text = "g";
            Assert.Equal(new[] { "Guangzhou" }, Rows());
        }

        /// <summary>
        /// Three pick paths are checked. Down moves focus into the list and Return picks there;
        /// Return in the text box takes the preselected row and marks the key handled; a left click
        /// picks the row selected just before it.
        /// </summary>
        [Fact]
        public void DownFocusesTheListAndEnterOrAClickPicksTheValue()
        {
            m_control.SetDataList(m_dictData);
            m_textBox.Focus();
            m_textBox.Text = "s";
            Raise(m_textBox, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.True(m_listBox.Focused);
            m_listBox.SelectedIndex = 1;
            Raise(m_listBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
            AssertPicked("Shenzhen");

            m_textBox.Text = "s";
            KeyEventArgs enter = new KeyEventArgs(Keys.Return);
            Raise(m_textBox, "OnKeyDown", enter);
            Assert.True(enter.Handled);
            AssertPicked("Shanghai");

            m_textBox.Text = "s";
            m_listBox.SelectedIndex = 1;
            Raise(m_listBox, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 25, 0));
            AssertPicked("Shenzhen");
        }

        /// <summary>
        /// With the list closed, Down must not move focus, and Return stays unhandled so it reaches
        /// the host.
        /// </summary>
        [Fact]
        public void DownAndEnterLeaveTheTextAloneWhileTheListIsClosed()
        {
            m_control.SetDataList(m_dictData);
            m_textBox.Focus();
            m_textBox.Text = "s";
            m_textBox.Text = "x";
            Raise(m_textBox, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.False(m_listBox.Focused);
            KeyEventArgs enter = new KeyEventArgs(Keys.Return);
            Raise(m_textBox, "OnKeyDown", enter);
            Assert.False(enter.Handled);
            Assert.Equal("x", m_textBox.Text);
        }

        /// <summary>
        /// Assigning Text through the control with PopupList off must not open the list. The test
        /// expects PopupList to read true afterwards, so the pause covers that one assignment.
        /// </summary>
        [Fact]
        public void SettingTextFromCodeDoesNotOpenTheList()
        {
            m_control.SetDataList(m_dictData);
            m_control.PopupList = false;
            m_control.Text = "Shanghai";
            Assert.Equal("Shanghai", m_textBox.Text);
            AssertClosed();
            Assert.True(m_control.PopupList);

            m_control.SelectionStart = 2;
            m_control.SelectionLength = 3;
            Assert.Equal(2, m_textBox.SelectionStart);
            Assert.Equal(3, m_textBox.SelectionLength);
            System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            // Assert.Same requires the very same Font object on all three controls, not an equal
            // copy.
            m_control.Font = font;
            Assert.Same(font, m_textBox.Font);
            Assert.Same(font, m_listBox.Font);
            Assert.Same(font, m_control.Font);
        }

        /// <summary>
        /// With PopupList false, typing leaves the list closed; once it is true again, the next
        /// change filters as usual.
        /// </summary>
        [Fact]
        public void PopupListFalsePausesTheFilter()
        {
            m_control.SetDataList(m_dictData);
            m_control.PopupList = false;
            m_textBox.Text = "s";
            AssertClosed();
            m_control.PopupList = true;
            m_textBox.Text = "sh";
            Assert.True(m_listBox.Visible);
        }

        [Fact]
        public void LeavingTheControlClosesTheList()
        {
            m_control.SetDataList(m_dictData);
            m_textBox.Text = "s";
            // Leave is raised on the outer control, not the inner text box.
            Raise(m_control, "OnLeave", EventArgs.Empty);
            AssertClosed();
        }
    }
}
