/*
 * Tests for the settings form: each test builds a Form1 through WithForm, which swaps in chosen
 * settings-file contents and restores the machine's file afterwards. Answering closes the modal
 * message boxes and folder browser the form opens and collects the message texts so tests can
 * assert on them. Get, Click and CheckValues reach the form's top-level controls by name. The
 * tests cover layout, loading, folder selection, saving, a failed write and the prompt shown on
 * closing with unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EldaRia.Tests
{
    /// <summary>
    /// Drives Form1 as Program does, on an STA thread of its own under Xvfb. The settings file is
    /// the real one; each test puts back what was there before.
    /// </summary>
    public class Form1Tests
    {
        static readonly string CfgPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "zalsalin", "SOLROTIAHubSvc", "SOLROTIAHubSvc.cfg");
        const string ValidFile = @"<srvparams><port>4000</port><basedir>D:\dati</basedir><backup>1</backup><npack>7</npack><nrpt>12</nrpt></srvparams>";

        // Runs body on a new STA thread with the settings file set to content (null: no file).
        static void WithForm(string content, Action<Form1> body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CfgPath));
            // The old file is kept as raw bytes so the finally block can put back exactly what was
            // there, or leave no file if there was none.
            byte[] before = File.Exists(CfgPath) ? File.ReadAllBytes(CfgPath) : null;
            Exception failure = null;
            try
            {
                // The file is removed first so that a null content really means no file, whatever
                // was there before.
                File.Delete(CfgPath);
                if (content != null)
                {
                    File.WriteAllText(CfgPath, content);
                }
                // The form is created, used and disposed entirely on this thread, because WinForms
                // controls belong to the thread that made them.
                var thread = new Thread(() =>
                {
                    try
                    {
                        using (var form = new Form1())
                        {
                            body(form);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is stored, not left to escape the worker thread, because
                        // an escape there would not reach xUnit as this test's failure; it is
                        // rethrown after Join on the test thread.
                        failure = e;
                    }
                });
                // STA must be set before Start; WinForms dialogs and the folder browser need a
                // single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            finally
            {
                // A test may leave a folder at the file's path to force a failed write;
                // Directory.Delete without recursion removes it only if empty, and it must go
                // before File.Delete, which fails on a directory path.
                if (Directory.Exists(CfgPath))
                {
                    Directory.Delete(CfgPath);
                }
                File.Delete(CfgPath);
                if (before != null)
                {
                    File.WriteAllBytes(CfgPath, before);
                }
            }
            if (failure != null)
            {
                // Wrapping keeps the original exception and stack as InnerException while marking
                // it as coming from the form thread.
                throw new Exception("test failed on the form's thread", failure);
            }
        }

        // Runs act while answering every dialog it opens: a message box with answer, the folder
        // browser with folder and OK. Returns the texts of the message boxes in order.
        static List<string> Answering(DialogResult answer, string folder, Action act)
        {
            var texts = new List<string>();
            // A WinForms Timer ticks on this thread's message loop, and a modal dialog runs its
            // own loop, so ticks keep arriving while act is blocked inside ShowDialog or
            // MessageBox.Show.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied to a list first so that closing a dialog during the loop
                    // does not change the collection being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A form with a private msgbox_text field is treated as a message box, and
                        // one whose private owner field holds a FolderBrowserDialog as the folder
                        // browser; other forms, such as Form1 itself, match neither and are left
                        // alone.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        var browser = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FolderBrowserDialog;
                        if (text != null)
                        {
                            texts.Add((string)text.GetValue(f));
                            // Setting DialogResult on a modal form ends its ShowDialog loop with
                            // that result, so the code that opened it sees answer as the user's
                            // choice.
                            f.DialogResult = answer;
                        }
                        else if (browser != null)
                        {
                            browser.SelectedPath = folder;
                            f.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                // Disposing the timer when act returns stops the answering, so later dialogs in
                // the same test are not closed by accident.
                act();
            }
            return texts;
        }

        static T Get<T>(Form1 form, string name) where T : Control
        {
            // The string indexer searches only the form's own Controls and gives null for an
            // unknown name; the cast then passes null through and the failure appears at the first
            // use.
            return (T)form.Controls[name];
        }

        static void Click(Form1 form, string name)
        {
            Get<Button>(form, name).PerformClick();
        }

        static void CheckValues(Form1 form, string basedir, int port, bool backup, int npack, int nrpt)
        {
            Assert.Equal(basedir, Get<TextBox>(form, "ui_input_path").Text);
            // The int is widened to decimal to match NumericUpDown.Value, so 4000 is compared as
            // 4000m.
            Assert.Equal(port, Get<NumericUpDown>(form, "ui_port").Value);
            Assert.Equal(backup, Get<CheckBox>(form, "ui_backup").Checked);
            Assert.Equal(npack, Get<NumericUpDown>(form, "ui_npack").Value);
            Assert.Equal(nrpt, Get<NumericUpDown>(form, "ui_rpt").Value);
        }

        [Fact]
        public void StartShowsEveryControlLaidOutAndLabelled()
        {
            WithForm(ValidFile, form =>
            {
                form.Show();
                Assert.Equal("SOLROTIAHubSvc", form.Text);
                List<Control> controls = form.Controls.Cast<Control>().ToList();
                // The form is expected to hold exactly 13 top-level controls; adding or nesting
                // one changes this count.
                Assert.Equal(13, controls.Count);
                foreach (Control c in controls)
                {
                    Assert.True(c.Visible, c.Name);
                    Assert.True(form.ClientRectangle.Contains(c.Bounds), c.Name + " lies outside the window");
                    // Every pair is compared with Bounds.IntersectsWith, so touching edges pass
                    // but any shared pixel fails.
                    Assert.False(controls.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds)), c.Name + " overlaps another control");
                    if (c is Label || c is Button)
                    {
                        Assert.NotEqual("", c.Text);
                    }
                }
            });
        }

        [Fact]
        public void LoadFillsFromFileOrShowsDefaults()
        {
            WithForm(ValidFile, form =>
            {
                form.Show();
                CheckValues(form, @"D:\dati", 4000, true, 7, 12);
                Assert.False(Get<Button>(form, "ui_btn_salva").Enabled);
            });
            // With no file the form shows defaults and enables save at once, since nothing is on
            // disk yet.
            WithForm(null, form =>
            {
                form.Show();
                CheckValues(form, @"C:\fepdata", 9229, false, 5, 5);
                Assert.True(Get<Button>(form, "ui_btn_salva").Enabled);
            });
            WithForm("<altro><port>1</port></altro>", form =>
            {
                // Show is run inside Answering because loading happens when the form is shown, and
                // a file with the wrong root element raises the warning box then.
                List<string> texts = Answering(DialogResult.OK, null, form.Show);
                Assert.StartsWith("Attenzione, è già presente un file xml", Assert.Single(texts));
                CheckValues(form, @"C:\fepdata", 9229, false, 5, 5);
                Assert.True(Get<Button>(form, "ui_btn_salva").Enabled);
            });
        }

        [Fact]
        public void BrowseTakesLocalFolderAndRefusesNetworkShare()
        {
            WithForm(ValidFile, form =>
            {
                form.Show();
                // On this platform /tmp is a local folder, so it is accepted without any message
                // box.
                Assert.Empty(Answering(DialogResult.OK, "/tmp", () => Click(form, "ui_btn_select_path")));
                Assert.Equal("/tmp", Get<TextBox>(form, "ui_input_path").Text);

                List<string> texts = Answering(DialogResult.OK, @"\\server\share", () => Click(form, "ui_btn_select_path"));
                Assert.StartsWith("Attenzione, immettere un percorso valido.", Assert.Single(texts));
                // A refused share path leaves the previously chosen folder in the text box.
                Assert.Equal("/tmp", Get<TextBox>(form, "ui_input_path").Text);
            });
        }

        [Fact]
        public void EditEnablesSaveAndSalvaWritesTheFile()
        {
            WithForm(null, form =>
            {
                form.Show();
                Button salva = Get<Button>(form, "ui_btn_salva");
                // Starting from the defaults, each edit changes one value: the checkbox goes from
                // unchecked to checked, so backup is later written as 1.
                var edits = new Action[]
                {
                    () => Get<TextBox>(form, "ui_input_path").Text = @"E:\nuovi",
                    () => Get<NumericUpDown>(form, "ui_port").Value = 5000,
                    () => typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<CheckBox>(form, "ui_backup"), new object[] { EventArgs.Empty }),
                    () => Get<NumericUpDown>(form, "ui_npack").Value = 3,
                    () => Get<NumericUpDown>(form, "ui_rpt").Value = 30,
                };
                foreach (Action edit in edits)
                {
                    // Save is disabled before every edit so that each control's change handler is
                    // shown to enable it on its own.
                    salva.Enabled = false;
                    edit();
                    Assert.True(salva.Enabled);
                }

                List<string> texts = Answering(DialogResult.OK, null, () => Click(form, "ui_btn_salva"));
                Assert.StartsWith("Salvataggio dati eseguito correttamente.", Assert.Single(texts));
                // A successful save disables the button again until the next change.
                Assert.False(salva.Enabled);

                var doc = new XmlDocument();
                doc.Load(CfgPath);
                Assert.Equal("srvparams", doc.DocumentElement.Name);
                Assert.Equal(@"E:\nuovi", doc.DocumentElement["basedir"].InnerText);
                Assert.Equal("5000", doc.DocumentElement["port"].InnerText);
                Assert.Equal("1", doc.DocumentElement["backup"].InnerText);
                Assert.Equal("3", doc.DocumentElement["npack"].InnerText);
                Assert.Equal("30", doc.DocumentElement["nrpt"].InnerText);
            });
        }

        [Fact]
        public void SalvaReportsAFailedWrite()
        {
            WithForm(null, form =>
            {
                form.Show();
                // A folder where the file should be makes the write fail.
                Directory.CreateDirectory(CfgPath);
                // With a directory at the file's path the write fails, and the form reports it
                // with this exact text.
                List<string> texts = Answering(DialogResult.OK, null, () => Click(form, "ui_btn_salva"));
                Assert.Equal("Salvataggio dati fallito", Assert.Single(texts));
                // Save stays enabled after the failure, so the unsaved values can still be saved.
                Assert.True(Get<Button>(form, "ui_btn_salva").Enabled);
            });
        }

        [Fact]
        public void LeavingWithUnsavedChangesAsksOnce()
        {
            WithForm(ValidFile, form =>
            {
                form.Show();
                Get<NumericUpDown>(form, "ui_port").Value = 5000;
                // Answering Yes to the close prompt saves, so two boxes follow in order: the
                // prompt, then the save confirmation.
                List<string> texts = Answering(DialogResult.Yes, null, form.Close);
                Assert.Equal(2, texts.Count);
                Assert.StartsWith("Attenzione, prima di chiudere, vuoi salvare", texts[0]);
                Assert.StartsWith("Salvataggio dati eseguito correttamente.", texts[1]);
                Assert.Contains("<port>5000</port>", File.ReadAllText(CfgPath));
            });
            WithForm(ValidFile, form =>
            {
                form.Show();
                Get<NumericUpDown>(form, "ui_port").Value = 5000;
                // Answering No through the cancel button shows only the prompt, writes nothing,
                // and still leaves the form closed or hidden.
                List<string> texts = Answering(DialogResult.No, null, () => Click(form, "ui_btn_annulla"));
                Assert.StartsWith("Attenzione, prima di chiudere, vuoi salvare", Assert.Single(texts));
                Assert.Contains("<port>4000</port>", File.ReadAllText(CfgPath));
                Assert.True(form.IsDisposed || !form.Visible);
            });
        }
    }
}
