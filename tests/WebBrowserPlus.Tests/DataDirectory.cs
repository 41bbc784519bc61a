[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WebBrowserPlus.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Gives each test a fresh DataDirectory, so DBConn attaches a new BookMarks.mdf, and finds a form's controls by name.
    /// </summary>
    public abstract class DataDirectory : IDisposable
    {
        /// <summary>
        /// Unique for each test instance, so tests never share a database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        protected DataDirectory()
        {
            Directory.CreateDirectory(this.folder);
            // A "|DataDirectory|" in a connection string resolves to this AppDomain value.
            AppDomain.CurrentDomain.SetData("DataDirectory", this.folder);
        }

        public void Dispose()
        {
            // Cleared before the delete, so no later DBConn points at the removed folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", null);
            Directory.Delete(this.folder, true);
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested panels too. Throws if no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises a control's event as a user would, through its protected On... method (OnKeyPress, OnDoubleClick).
        /// </summary>
        protected static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
