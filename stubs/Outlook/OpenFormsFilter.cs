// Part of the Outlook stand-in program (stubs/Outlook): keeps its windows out of
// System.Windows.Forms.Application.OpenForms, standing in for Outlook's own windows, which are not .NET
// forms, so that the add-in sees only its own forms there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OutlookStandIn
{
    /// <summary>
    /// Takes the stand-in's windows out of Application.OpenForms, through FormCollection's internal
    /// Remove, once their handle exists and each time Mono puts them back.
    /// </summary>
    public static class OpenFormsFilter
    {
        private static readonly HashSet<Form> windows = new HashSet<Form>();

        private static readonly MethodInfo remove = typeof(FormCollection).GetMethod("Remove", BindingFlags.Instance | BindingFlags.NonPublic);

        static OpenFormsFilter()
        {
            // Mono adds a form again whenever it is shown, loaded or activated, always through
            // Application.AddForm, which then raises its internal FormAdded event.
            typeof(Application).GetEvent("FormAdded", BindingFlags.Static | BindingFlags.NonPublic)?.GetAddMethod(true)
                .Invoke(null, new object[] { new EventHandler((sender, e) => Remove(sender as Form)) });
        }

        /// <summary>Keeps a window of the stand-in out of Application.OpenForms until it is closed.</summary>
        /// <param name="window">The window.</param>
        public static void Exclude(Form window)
        {
            windows.Add(window);
            window.HandleCreated += (sender, e) => Remove(window);
            window.FormClosed += (sender, e) => windows.Remove(window);
        }

        /// <summary>
        /// Takes out the forms that were closed before they were shown (as in a Load handler): Mono leaves
        /// them in Application.OpenForms, .NET on Windows doesn't.
        /// </summary>
        public static void DropClosedForms()
        {
            foreach (Form form in OpenForms().Where(form => form.IsDisposed))
            {
                remove.Invoke(Application.OpenForms, new object[] { form });
            }
        }

        /// <summary>The forms in Application.OpenForms, read again while another thread changes the list.</summary>
        public static List<Form> OpenForms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToList();
                }
                catch (InvalidOperationException)
                {
                    // A form of another thread (the add-in's workers show some) opened or closed meanwhile.
                }
            }
        }

        /// <summary>Takes a form out of Application.OpenForms if it is one of the stand-in's windows.</summary>
        private static void Remove(Form form)
        {
            if (form != null && windows.Contains(form))
            {
                remove.Invoke(Application.OpenForms, new object[] { form });
            }
        }
    }
}
