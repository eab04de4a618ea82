using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelviMex.Tests
{
    /// <summary>Runs the tests' bodies on a UI thread and reaches the forms' private parts.</summary>
    static class Ui
    {
        /// <summary>
        /// The UI thread's context: it posts as Windows Forms does and counts the service calls
        /// in flight (each asynchronous call is an operation of its context).
        /// </summary>
        class Contexto : SynchronizationContext
        {
            private readonly SynchronizationContext ui = new WindowsFormsSynchronizationContext();
            public int pendentes;

            public override void Post(SendOrPostCallback d, object state) { ui.Post(d, state); }
            public override void Send(SendOrPostCallback d, object state) { ui.Send(d, state); }
            public override void OperationStarted() { Interlocked.Increment(ref pendentes); }
            public override void OperationCompleted() { Interlocked.Decrement(ref pendentes); }
        }

        static Contexto contexto;
        static Exception falha;
        static readonly BlockingCollection<Action> fila = new BlockingCollection<Action>();

        /// <summary>
        /// One UI thread serves every test: Windows Forms under Mono posts the answers of the
        /// service to the thread that first made a synchronization context.
        /// </summary>
        static Ui()
        {
            Thread t = new Thread(() =>
            {
                try
                {
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    SynchronizationContext.SetSynchronizationContext(contexto = new Contexto());
                }
                catch (Exception e) { falha = e; }
                foreach (Action acao in fila.GetConsumingEnumerable())
                    acao();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Pumps messages until every service call has been answered and its answer handled.</summary>
        public static void Settle()
        {
            int quietas = 0;
            Until(() =>
            {
                quietas = contexto.pendentes == 0 ? quietas + 1 : 0;
                return quietas > 3;
            });
        }

        /// <summary>Runs a test's body on the UI thread, then closes the forms it left open.</summary>
        public static void Run(Action corpo)
        {
            Exception erro = null;
            using (ManualResetEventSlim feito = new ManualResetEventSlim())
            {
                fila.Add(() =>
                {
                    try
                    {
                        if (falha != null) throw falha;
                        corpo();
                    }
                    catch (Exception e) { erro = e; }
                    finally
                    {
                        foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.Dispose();
                        feito.Set();
                    }
                });
                feito.Wait();
            }
            if (erro != null) throw new Exception(erro.Message, erro);
        }

        /// <summary>
        /// Runs a body that ends the application (Application.Exit) on a thread of its own, whose
        /// message queue is left with the quit.
        /// </summary>
        public static void RunAlone(Action corpo)
        {
            Exception erro = null;
            Thread t = new Thread(() =>
            {
                try { corpo(); }
                catch (Exception e) { erro = e; }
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

        /// <summary>A new folder for a test's files; the sample client list is put where the form reads it.</summary>
        public static string Pasta()
        {
            string clientes = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Velnenix");
            Directory.CreateDirectory(clientes);
            File.Copy("clientes.xml", Path.Combine(clientes, "clientes.xml"), true);
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        public static string Arquivo(string pasta, string nome, long tamanho = 10)
        {
            string caminho = Path.Combine(pasta, nome);
            using (FileStream fs = File.Create(caminho)) fs.SetLength(tamanho);
            return caminho;
        }

        public static AreaTransferencia Area()
        {
            AreaTransferencia area = new AreaTransferencia();
            area.Show();
            return area;
        }

        /// <summary>Drops the files on the drop area, as Windows Forms hands a drop on.</summary>
        public static void Solta(AreaTransferencia area, params string[] arquivos)
        {
            DataObject dados = new DataObject(DataFormats.FileDrop, arquivos);
            Call(area, "AreaTransferencia_DragDrop", area, new DragEventArgs(dados, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>Pumps messages until the condition holds (the service's answers are handled here).</summary>
        public static void Until(Func<bool> condicao)
        {
            DateTime limite = DateTime.Now.AddSeconds(10);
            while (!condicao())
            {
                Assert.True(DateTime.Now < limite, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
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
