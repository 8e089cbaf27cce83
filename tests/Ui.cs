/*
 * Runs the program's window on the test thread without Application.Run. Start and Close build and
 * dispose it, while Pump and Until keep its messages moving through Application.DoEvents. Get, Set
 * and Call reach fields, properties and methods by name through reflection, walking up the base
 * types, and take a Type instead of an instance for static members. Answer and FileDialog arm a 50
 * ms WinForms timer before a modal box opens; the box's own modal loop fires the timer, which
 * finds the box among Application.OpenForms and clicks a button. Tests run one at a time because
 * they share the open forms and the folders on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Builds the main window as Program.Main does, pumps its messages, and reaches its private
    /// members the way its own event handlers do.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// These settings must be made before the first window is created, and the static
        /// constructor runs them once, before any helper touches a form.
        /// </summary>
        static Ui()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public static UIGraph Start()
        {
            UIGraph form = new UIGraph();
            form.Show();
            // 300 ms of pumping lets the Load and Shown handlers and the first paints run before
            // the caller inspects the window.
            Pump(300);
            return form;
        }

        public static void Close(Form form)
        {
            // Other open forms, such as boxes a test left open, are disposed first so none of them
            // outlives the main window into the next test.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) if (f != form) f.Dispose();
            form.Dispose();
            Pump(100);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // The loop sleeps 5 ms between DoEvents calls so it does not spin, and it runs at
            // least once even when ms is zero or negative.
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        /// <summary>Pumps messages until the condition holds, or fails after the timeout.</summary>
        public static void Until(Func<bool> condition, int ms = 10000, string what = "condition")
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                // The deadline is checked only while the condition is false, so a condition that
                // is already true returns at once; a timeout fails the test through Assert.
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        static MemberInfo Member(Type t, string name)
        {
            // GetField and GetProperty with NonPublic do not return private members declared on
            // base types, so each base class is searched in turn. On the same type, a field wins
            // over a property of the same name.
            for (; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? t.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) return m;
            }
            throw new MissingMemberException(name);
        }

        public static T Get<T>(object o, string name)
        {
            // A Type argument means static members of that type: the lookup uses that type, and
            // the target passed to GetValue is null.
            MemberInfo m = Member(o as Type ?? o.GetType(), name);
            object target = o is Type ? null : o;
            return (T)(m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target));
        }

        public static void Set(object o, string name, object value)
        {
            MemberInfo m = Member(o as Type ?? o.GetType(), name);
            object target = o is Type ? null : o;
            if (m is FieldInfo) ((FieldInfo)m).SetValue(target, value); else ((PropertyInfo)m).SetValue(target, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            for (; t != null; t = t.BaseType)
            {
                // Picks the first method with that name and parameter count, so overloads with
                // equal counts are not told apart by argument types. DeclaredOnly keeps each step
                // to its own methods as the loop climbs the base types.
                MethodInfo mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (mi != null)
                {
                    try { return mi.Invoke(o is Type ? null : o, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Opens the menu the item is on (its items are enabled on opening), as a user does, and
        /// clicks the item.
        /// </summary>
        public static void Menu(object form, string item)
        {
            ToolStripMenuItem mi = Get<ToolStripMenuItem>(form, item);
            ToolStripDropDownItem owner = mi.OwnerItem as ToolStripDropDownItem;
            // The drop-down is opened first because the menu enables its items when it opens;
            // without this the item may still be disabled, and PerformClick would do nothing.
            if (owner != null) { owner.ShowDropDown(); Pump(50); }
            mi.PerformClick();
            // A click can close the form and dispose the menu, so the drop-down is hidden only
            // while its owner still exists.
            if (owner != null && !owner.IsDisposed) owner.HideDropDown();
            Pump(100);
        }

        /// <summary>
        /// Fills in the next file or folder dialog (Mono's DialogForm) and clicks its button; with no
        /// button named, Open or Save.
        /// </summary>
        public static void FileDialog(Action<Form> fill, string button = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // When a button is named, the dialog must have a button with exactly that text;
                // when none is named, either Open or Save matches.
                Func<Button, bool> mine = b => button != null ? b.Text == button : b.Text == "Open" || b.Text == "Save";
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.GetType().Name == "DialogForm" && Descendants(x).OfType<Button>().Any(mine));
                // Until the dialog opens, each tick finds nothing and the timer keeps running. It
                // stops itself before fill runs so the same dialog is not filled twice.
                if (f == null) return;
                t.Stop();
                t.Dispose();
                fill(f);
                Descendants(f).OfType<Button>().First(mine).PerformClick();
            };
            t.Start();
        }

        /// <summary>Answers the next file dialog as a user would: types the path into its name box.</summary>
        public static void AnswerFile(string path)
        {
            // The name box is the first combo box whose text can be typed into, which skips
            // drop-down-only lists.
            FileDialog(f => Descendants(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path);
        }

        /// <summary>
        /// Anything that is neither a menu item nor a checkbox is cast to Button, so other control
        /// types throw InvalidCastException.
        /// </summary>
        public static void Click(object form, string menuOrButton)
        {
            object c = Get<object>(form, menuOrButton);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else if (c is CheckBox) { if (((CheckBox)c).CanSelect) Call(c, "OnClick", EventArgs.Empty); }   // a greyed box takes no click
            else ((Button)c).PerformClick();
        }

        /// <summary>
        /// Answers the next modal box (MessageBox, or a dialog) by clicking its button with that
        /// text, as a user would. Returns what the box said.
        /// </summary>
        public static List<string> Answer(params string[] buttons)
        {
            List<string> said = new List<string>();
            Queue<string> left = new Queue<string>(buttons);
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // The timer clicks at most one button per tick and keeps running until every
                // listed button has been clicked, so a series of boxes is answered in order.
                if (left.Count == 0) { t.Stop(); t.Dispose(); return; }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal) continue;
                    // Ampersands are dropped so that a button with an access key, such as &OK,
                    // still matches OK.
                    Button b = Descendants(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == left.Peek());
                    if (b == null) continue;
                    // Records every non-empty text in the box, one per line, with the box's title
                    // last, for example the button text followed by the title.
                    said.Add(string.Join("\n", Descendants(f).Select(x => x.Text).Where(x => x != "")) + "\n" + f.Text);
                    left.Dequeue();
                    b.PerformClick();
                    break;
                }
            };
            t.Start();
            // said is filled later by the timer, so a caller reads it only after the box has been
            // answered.
            return said;
        }

        /// <summary>How many pixels of that colour the control paints.</summary>
        public static int Pixels(Control c, System.Drawing.Color color)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
                // Only an exact ARGB match is counted, so anti-aliased pixels of a nearby shade
                // are left out.
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
                return n;
            }
        }

        /// <summary>The first and last rows where the control paints that colour, or null.</summary>
        public static Tuple<int, int> Rows(Control c, System.Drawing.Color color)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
                // A row counts if any pixel in it matches exactly. The first and last such rows
                // give the vertical extent of that colour; for example, a line spanning rows 40 to
                // 90 returns (40, 90).
                List<int> rows = Enumerable.Range(0, bmp.Height).Where(y => Enumerable.Range(0, bmp.Width).Any(x => bmp.GetPixel(x, y).ToArgb() == color.ToArgb())).ToList();
                return rows.Any() ? Tuple.Create(rows.First(), rows.Last()) : null;
            }
        }

        public static IEnumerable<Control> Descendants(Control c)
        {
            // The walk is depth-first and pre-order: each child comes before its own children, so
            // First picks the outermost match in control order.
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }
    }
}
