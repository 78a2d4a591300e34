/*
 * Runs the client as xUnit tests. start() runs the client startup and returns its main form.
 * answer() uses a WinForms timer to click through message boxes that have not opened yet. find()
 * fetches one named control from anywhere below a parent. The test reads the main menu, opens a
 * function by clicking a menu item, and checks that asking for the same function again returns the
 * open MDI child. It then starts a message loop that a timer ends by closing the main form.
 * PriceFeedTest reuses start() and find().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lib.ui.appform;
using lib.ui.form;
using obmeno.ui;
using Xunit;

namespace tests
{
    /// <summary>
    /// The client's start loads its engine and the main form with the function list; a function opens its view.
    /// </summary>
    public class ClientTest
    {
        internal static UIMainForm start()
        {
            // Each call builds a new startup object, so each test that starts here gets its own
            // main form.
            GTSClientStartup startup = new GTSClientStartup();
            startup.startup();
            return startup.mainForm;
        }

        /// <summary>
        /// Answers the next message boxes, one result each, as a user would click their buttons.
        /// </summary>
        internal static void answer(params DialogResult[] a_results)
        {
            Queue<DialogResult> results = new Queue<DialogResult>(a_results);
            Form answered = null;
            // A System.Windows.Forms.Timer ticks on the UI thread, so it can still run while a
            // modal message box pumps messages; every 50 ms it looks for a box to answer.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Boxes are recognised by their type name. The box answered last is skipped,
                // because it can still be listed in OpenForms while it closes and would otherwise
                // use up a second result.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") && f != answered);
                if (box == null)
                    return;
                answered = box;
                // Setting DialogResult closes a modal form; with three results queued, three
                // different boxes are answered and then the timer stops.
                box.DialogResult = results.Dequeue();
                if (results.Count == 0)
                    timer.Stop();
            };
            timer.Start();
        }

        internal static T find<T>(Control a_parent, string a_name) where T : Control
        {
            // The true argument searches all descendants; Single throws when no control or more
            // than one control carries the name.
            return (T)a_parent.Controls.Find(a_name, true).Single();
        }

        [Fact]
        public void mainFormListsTheFunctionsOpensThemAndEndsTheClient()
        {
            UIMainForm main = start();
            // Only the texts of the second-level drop-down items are collected; the top-level menu
            // titles are left out.
            string[] entries = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text).ToArray();
            Assert.Contains("System Parameters", entries);
            Assert.Contains("Report Schedules", entries);
            Assert.DoesNotContain("Report Schedule Detail", entries);

            // PerformClick runs the item's click handler, which here must leave exactly one MDI
            // child.
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "Image Preview").PerformClick();
            UIFunctionForm form = (UIFunctionForm)main.MdiChildren.Single();
            Assert.IsType<UIViewImagePreview>(form.view);
            // startFunction with the function code returns the form that is already open instead
            // of adding a second child.
            Assert.Same(form, main.startFunction("appform.ViewImagePreview"));
            Assert.Single(main.MdiChildren);

            // Closing the main form ends the message loop the client runs without a form.
            bool closed = false;
            // The timer must be started before Application.Run, which blocks until the loop ends.
            // closed then proves the tick, and not something else, ended the loop.
            Timer close = new Timer { Interval = 100 };
            close.Tick += (s, e) => { close.Stop(); closed = true; main.Close(); };
            close.Start();
            Application.Run();
            Assert.True(closed);
            Assert.False(main.Visible);
        }
    }
}
