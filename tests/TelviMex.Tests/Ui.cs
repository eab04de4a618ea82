using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelviMex.Tests
{
    /// <summary>Runs a test's body on a UI thread and reaches the forms' private parts.</summary>
    static class Ui
    {
        public static void Run(Action corpo)
        {
            Exception erro = null;
            Thread t = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try { corpo(); }
                catch (Exception e) { erro = e; }
                finally
                {
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.Dispose();
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (erro != null) throw new Exception(erro.Message, erro);
        }

        /// <summary>Runs the action on the next modal form that opens (a dialog or a message box).</summary>
        public static void OnModal(Action<Form> acao)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible)
                    {
                        timer.Dispose();
                        acao(f);
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Puts the sample client list where the submission form reads it.</summary>
        public static void ClientList()
        {
            string pasta = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Velnenix");
            System.IO.Directory.CreateDirectory(pasta);
            System.IO.File.Copy("clientes.xml", System.IO.Path.Combine(pasta, "clientes.xml"), true);
        }

        public static object Call(object alvo, string metodo, params object[] args)
        {
            return alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(alvo, args);
        }

        public static T Get<T>(object alvo, string campo)
        {
            return (T)alvo.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(alvo);
        }
    }
}
