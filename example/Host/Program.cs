// The host's part and no more: the main window, a document and its window, the add-in connected and initialised,
// a ribbon built from its custom UI (a button per command, enabled as the command's update says), and its options pages.
// "--screenshot file.png" saves a picture of the window once it is shown, then exits.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using SpaceClaim.Api.V22;
using Api = SpaceClaim.Api.V22;
using WinApp = System.Windows.Forms.Application;

namespace Host
{
    static class Program
    {
        /// <summary>
        /// Rows is how many buttons stack in one column of a group; a button's column is its index
        /// divided by Rows, so the fifth button (index 4) starts a second column at x = 6 + 175.
        /// </summary>
        const int Rows = 4, ButtonWidth = 175, ButtonHeight = 26;
        /// <summary>
        /// Each ribbon button paired with its command, which may be null; UpdateButtons walks this
        /// list to set every button's Enabled.
        /// </summary>
        static readonly List<Tuple<Button, Command>> buttons = new List<Tuple<Button, Command>>();
        /// <summary>
        /// Names of commands whose Update has thrown, so each failure is written to standard error
        /// once rather than on every timer tick.
        /// </summary>
        static readonly HashSet<string> failedUpdates = new HashSet<string>();
        static readonly ToolTip tips = new ToolTip();
        static Form form;

        [STAThread]
        static int Main(string[] args)
        {
            // The file name is the argument after "--screenshot"; if the flag is the last
            // argument, screenshot stays null and the window runs normally.
            int at = Array.IndexOf(args, "--screenshot");
            string screenshot = at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
            WinApp.EnableVisualStyles();
            form = new Form { Text = "Host - Tube_v25r1", Size = new Size(1300, 640), StartPosition = FormStartPosition.CenterScreen };
            Api.Application.MainWindow = form;
            Window.Create(Document.Create()).MakeActive();

            var addIn = new SpaceClaim.Api.V22.Examples.Tube_v25r1();
            // A failed Connect ends with exit code 1 before Initialize runs or any ribbon is
            // built.
            if (!addIn.Connect()) { Console.Error.WriteLine("The add-in did not connect."); return 1; }
            addIn.Initialize();

            var tabs = new TabControl { Dock = DockStyle.Fill };
            var ui = new XmlDocument();
            ui.LoadXml(addIn.GetCustomUI());
            foreach (XmlElement tab in ui.SelectNodes("/customUI/ribbon/tabs/tab"))
            {
                var page = new TabPage(TextOf(tab));
                var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                foreach (XmlElement group in tab.SelectNodes("group")) groups.Controls.Add(Group(group));
                page.Controls.Add(groups);
                tabs.TabPages.Add(page);
            }
            var menu = new MenuStrip();
            menu.Items.Add("Options", null, (s, e) => ShowOptions());
            // WinForms docks the last added control first, so the menu strip claims the top edge
            // and the filling tab control takes the rest.
            form.Controls.Add(tabs);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;

            // Sets the buttons' state before the form is shown; the timer then polls every 500 ms
            // so enabling follows changes made outside the ribbon.
            UpdateButtons();
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) => UpdateButtons();
            timer.Start();
            if (screenshot != null)
                form.Shown += (s, e) => form.BeginInvoke(new Action(() => { WinApp.DoEvents(); Save(screenshot); form.Close(); }));
            WinApp.Run(form);
            return 0;
        }

        static string TextOf(XmlElement element)
        {
            string name = element.GetAttribute("command");
            var command = Command.GetCommand(name);
            // Falls back to the raw command attribute when no command has that name or its Text is
            // empty.
            return command == null || string.IsNullOrEmpty(command.Text) ? name : command.Text;
        }

        // A group box holding the group's buttons in columns of Rows.
        static Control Group(XmlElement group)
        {
            var box = new GroupBox { Text = TextOf(group) };
            int i = 0;
            foreach (XmlElement element in group.SelectNodes("button"))
            {
                var command = Command.GetCommand(element.GetAttribute("command"));
                var button = new Button
                {
                    Text = TextOf(element), UseMnemonic = false, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft,
                    Bounds = new Rectangle(6 + i / Rows * ButtonWidth, 18 + i % Rows * ButtonHeight, ButtonWidth - 4, ButtonHeight - 2),
                };
                if (command != null && command.Image != null)
                    { button.Image = new Bitmap(command.Image, 16, 16); button.TextImageRelation = TextImageRelation.ImageBeforeText; }
                if (command != null && !string.IsNullOrEmpty(command.Hint)) tips.SetToolTip(button, command.Hint);
                button.Click += (s, e) => Run(command);
                buttons.Add(Tuple.Create(button, command));
                box.Controls.Add(button);
                i++;
            }
            // Width uses ceiling division: 5 buttons in 4 rows give (5 + 3) / 4 = 2 columns, 360
            // pixels; an empty group still keeps one column.
            box.Size = new Size(Math.Max(1, (i + Rows - 1) / Rows) * ButtonWidth + 10, Rows * ButtonHeight + 26);
            return box;
        }

        static void UpdateButtons()
        {
            foreach (var pair in buttons)
            {
                bool enabled = false;
                // A button with no command, or whose Update throws, ends up disabled.
                if (pair.Item2 != null)
                    try { pair.Item2.Update(); enabled = pair.Item2.IsEnabled; }
                    catch (Exception ex) { if (failedUpdates.Add(pair.Item2.Name)) Console.Error.WriteLine(pair.Item2.Name + " update: " + ex); }
                pair.Item1.Enabled = enabled;
            }
        }

        static void Run(Command command)
        {
            try { command.Execute(); }
            catch (Exception ex) { MessageBox.Show(form, ex.ToString(), command.Name); }
            // Refreshing after Execute, even a failed one, shows state changes without waiting for
            // the next tick.
            UpdateButtons();
        }

        // Each options page's control in a modal dialog: OnLoad before, OnSave on OK.
        static void ShowOptions()
        {
            // Each page gets its own modal dialog, so the next page opens only after the previous
            // dialog closes.
            foreach (var page in Api.Application.OptionsPages)
            {
                var control = page.CreateControl();
                page.OnLoad(control);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                bar.Controls.AddRange(new Control[] { cancel, ok });
                var scroll = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
                scroll.Controls.Add(control);
                var screen = Screen.FromControl(form).WorkingArea;
                using (var dialog = new Form
                {
                    Text = page.Command != null && !string.IsNullOrEmpty(page.Command.Text) ? page.Command.Text : "Options",
                    ClientSize = new Size(Math.Min(control.Width + 20, screen.Width - 20), Math.Min(control.Height + bar.Height, screen.Height - 40)),
                    StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, AcceptButton = ok, CancelButton = cancel,
                })
                {
                    dialog.Controls.Add(scroll);
                    dialog.Controls.Add(bar);
                    // Cancel or closing the dialog skips OnSave, so the page keeps what OnLoad put
                    // in the control.
                    if (dialog.ShowDialog(form) == DialogResult.OK) page.OnSave(control);
                }
            }
        }

        // The client area: Mono's DrawToBitmap paints a control without its children, so they are drawn one by one.
        static void Save(string path)
        {
            using (var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                // The child bitmaps cover only the children's rectangles, so the rest of the
                // client area is filled with the form's own color first.
                using (var g = Graphics.FromImage(bitmap)) { g.Clear(form.BackColor); DrawChildren(form, g, Point.Empty); }
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        static void DrawChildren(Control parent, Graphics g, Point at)
        {
            // Index 0 is the top of the WinForms z-order, so drawing from the last index down
            // leaves the topmost sibling on top.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                var child = parent.Controls[i];
                // Bitmap needs a positive size, so hidden or empty controls are skipped along with
                // all their children.
                if (!child.Visible || child.Width <= 0 || child.Height <= 0) continue;
                // Offsets add up from the client origin: a group at (3, 3) inside a panel at (4,
                // 26) is drawn at (7, 29).
                var where = new Point(at.X + child.Left, at.Y + child.Top);
                using (var bitmap = new Bitmap(child.Width, child.Height))
                {
                    child.DrawToBitmap(bitmap, new Rectangle(Point.Empty, child.Size));
                    g.DrawImage(bitmap, where);
                }
                // Recursing after the parent is drawn makes nested controls paint over their
                // container.
                DrawChildren(child, g, where);
            }
        }
    }
}
