using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using qualelia.Utilities;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.Forms;
using qualelia.Utilities.Forms.ServerSelection;

namespace example
{
    /// <summary>004: picker [seconds] | about &lt;licence.txt&gt; [seconds] (picker: run inside `unshare -n`).</summary>
    internal static class Part004
    {
        public static int Run(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "picker": return Picker(Seconds(args, 1));
                case "about" when args.Length > 1: return About(args[1], Seconds(args, 2));
            }
            Console.Error.WriteLine("usage: example.exe 004 picker [seconds] | about <licence.txt> [seconds]");
            return 2;
        }

        private static int Seconds(string[] args, int index) => args.Length > index ? int.Parse(args[index]) : 0;

        /// <summary>Closes the window after the given seconds (0: stays open until the user closes it).</summary>
        private static void ShowDialog(Form form, int seconds)
        {
            using (var timer = new Timer { Interval = Math.Max(1, seconds * 1000) })
            {
                timer.Tick += (s, e) => form.Close();
                if (seconds > 0)
                    timer.Start();
                form.ShowDialog();
            }
        }

        private static int Picker(int seconds)
        {
            // Favorites and recent servers stay under HKCU\Software\qualelia\example-004 between runs.
            var profiler = new Profiler("example-004", true);
            // A server published on this machine so that the search finds something (discovery keeps
            // one server per address); at 1.2.3 it is older than the 2.0.0 the picker asks for: red.
            using (var publisher = new QualeliaProductDiscoveryService(qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4))
            using (var form = new Form { Text = "Connect to a qualeliaTest server", StartPosition = FormStartPosition.CenterScreen })
            {
                publisher.StartPublish(new Hashtable(), "demo", 4711, "1.2.3");
                var picker = new ControlServerPicker();
                form.ClientSize = picker.Size;
                picker.Dock = DockStyle.Fill;
                picker.InitSettings(NullLogger.Instance, profiler, qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4, 1, 4711, PickerSubject.Server, true, 2000000);
                picker.InitDefaultServer("localhost", 4711);
                picker.InitResultHandler((task, server, ip, port, user, password, store) =>
                {
                    Console.WriteLine($"{task}: server={server} ip={ip} port={port} user={user} password={password} store={store}");
                    if (task == ConnectTask.Connect && server.Length > 0)
                        AddToRecent(profiler, server, port);
                });
                form.Controls.Add(picker);
                picker.InitForm(form);
                ShowDialog(form, seconds);
            }
            return 0;
        }

        /// <summary>The host keeps the recent servers: the one just connected goes first, with the time.</summary>
        private static void AddToRecent(Profiler profiler, string server, int port)
        {
            var recent = ServerRegistryList.Load(profiler, qualeliaSoftware.qualeliaTest, ServerListType.History, 4711);
            recent.RemoveAll(item => item.ServerName == server && item.Port == port);
            recent.Insert(0, new ServerItem(server, port.ToString(), DateTime.UtcNow.Ticks.ToString()));
            ServerRegistryList.Save(profiler, qualeliaSoftware.qualeliaTest, ServerListType.History, recent);
        }

        private static int About(string licence, int seconds)
        {
            using (var form = new AboutForm
            {
                ProductNameAndVersion = "qualelia example 1.0",
                ProductIcon = qualelia.Icons.Gui.All.Images.StarOrange(64),
                Caption1 = "Forms library",
                Value1 = typeof(AboutForm).Assembly.GetName().Version.ToString(),
                Caption2 = "Machine",
                Value2 = Environment.MachineName,
                // A relative path would be taken from the program's folder; the user's is meant.
                QualeliaLicenseFile = Path.GetFullPath(licence),
            })
                ShowDialog(form, seconds);
            return 0;
        }
    }
}
