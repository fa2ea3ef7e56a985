/*
 * Example host: one form with an AutoCompleteTextbox handed a few code/name pairs, and a plain
 * text box beside it so that focus can leave the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "AutoCompleteTextbox example";
            form.Width = 400;
            form.Height = 300;

            AutoCompleteTextbox.AutoCompleteTextbox autoComplete = new AutoCompleteTextbox.AutoCompleteTextbox();
            autoComplete.Left = 10;
            autoComplete.Top = 10;
            autoComplete.Width = 200;
            autoComplete.SetDataList(new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("BJ", "Beijing"),
                new KeyValuePair<string, string>("SH", "Shanghai"),
                new KeyValuePair<string, string>("SZ", "Shenzhen"),
                new KeyValuePair<string, string>("GZ", "Guangzhou"),
            });

            TextBox other = new TextBox();
            other.Left = 220;
            other.Top = 10;

            form.Controls.Add(autoComplete);
            form.Controls.Add(other);
            Application.Run(form);
        }
    }
}
