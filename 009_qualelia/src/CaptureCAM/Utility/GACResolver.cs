/*
 * When the runtime cannot find a listed assembly, loads one from the global assembly cache
 * instead: the newest installed version that meets a minimum. AddLoader is the only way in. Each
 * call builds at most one resolver, covering only names that no earlier resolver claims, and keeps
 * it in a static list. Each resolver handles AssemblyResolve and AssemblyLoad for its own names.
 * It removes its resolve handler once each name has been requested, and its load handler once each
 * name has been loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using qualelia.CaptureCAM.Utility.GAC;
using qualelia.Logging;

namespace qualelia.CaptureCAM.Utility
{
    public class GACResolver
    {
        /// <summary>
        /// Guards the two flag dictionaries of this instance, since both events can run on
        /// different threads.
        /// </summary>
        private readonly object assemblyLock;

        /// <summary>
        /// Maps a simple assembly name to its lowest accepted version; Version(0, 0) accepts any
        /// version.
        /// </summary>
        private readonly Dictionary<String, Version> minVersions;
        /// <summary>
        /// Marks names that have reached AssemblyResolve; resolvedAssemblies marks names seen
        /// loaded. Both start with the same keys, all false.
        /// </summary>
        private Dictionary<String, Boolean> assembliesToResolve;
        private Dictionary<String, Boolean> resolvedAssemblies;

        private static List<GACResolver> instances;
        private static readonly object instancesLock = new object();

        private GACResolver(Dictionary<string, Version> assemblies)
        {
            assemblyLock = new object();
            minVersions = assemblies;
            resolvedAssemblies = new Dictionary<string, bool>(minVersions.Count);
            foreach (var a in minVersions.Keys)
                resolvedAssemblies[a] = false;
            assembliesToResolve = new Dictionary<string, bool>(resolvedAssemblies);
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
        }

        private bool Contains(string assembly)
        {
            return minVersions.ContainsKey(assembly);
        }

        public static void AddLoader(Dictionary<string, Version> assemblies)
        {
            if (assemblies == null || assemblies.Count <= 0)
                return;

            // Copied so that removing names already claimed never changes the caller's dictionary;
            // the resolver then keeps this copy.
            Dictionary<String, Version> toAdd = new Dictionary<string, Version>(assemblies);

            lock(instancesLock)
            {
                if (instances == null) instances = new List<GACResolver>();

                foreach (GACResolver inst in instances)
                {
                    // Iterates a copy because toAdd shrinks inside the loop. For example, if an
                    // earlier resolver holds A, a call with {A, B} makes a resolver for B alone,
                    // and a call with {A} adds nothing.
                    Dictionary<String, Version> toDelete = new Dictionary<String, Version>(toAdd);
                    foreach (string test in toDelete.Keys)
                        if (inst.Contains(test))
                            toAdd.Remove(test);
                }

                if (toAdd.Count <= 0) return;

                instances.Add(new GACResolver(toAdd));
            }
        }
        /// <summary>
        /// Collects every cache entry with the requested simple name, sorts them newest first, and
        /// loads the first one that meets the minimum. If a load throws, the next older entry is
        /// tried. It returns null when none fits, which leaves the failure to the runtime.
        /// </summary>
        private static Assembly GetAssembly(AssemblyName name, Version minVersion)
        {
            List<AssemblyDescription> assemblies = new List<AssemblyDescription>();
            AssemblyCacheEnumerator enumerator = new AssemblyCacheEnumerator(name.Name);
            Fusion.IAssemblyName assemblyName = enumerator.GetNextAssembly();

            while (assemblyName != null)
            {
                assemblies.Add(new AssemblyDescription(assemblyName));
                assemblyName = enumerator.GetNextAssembly();
            }

            if (assemblies.Count == 0)
                return null;

            assemblies.Sort(delegate(AssemblyDescription a1, AssemblyDescription a2)
                            {
                                return a2.Version.CompareTo(a1.Version);
                            });

            foreach (AssemblyDescription a in assemblies)
            {
                // The version in the request itself is ignored; only the minimum counts. E.g. with
                // minimum 2.0 and 3.1, 2.5 and 1.9 installed, 3.1 is tried first, then 2.5.
                if (minVersion == new Version(0, 0) || a.Version >= minVersion)
                {
                    try
                    {
                        return Assembly.Load(a.DisplayName);
                    }
                    catch (Exception) { /* next */ }
                }
            }
            return null;
        }

        void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            AssemblyName name = args.LoadedAssembly.GetName();
            // Loads of unlisted assemblies are ignored without taking the lock.
            if (!minVersions.ContainsKey(name.Name)) return;
            qualeliaLogger.DebugFormat("DLL {0} v{1} loaded from {2}", name.Name, name.Version, args.LoadedAssembly.Location);

            lock(assemblyLock)
            {
                resolvedAssemblies[name.Name] = true;
                // When every listed name has been seen loaded, this resolver no longer watches
                // loads.
                if (!resolvedAssemblies.Values.Where(val => val == false).Any())
                    AppDomain.CurrentDomain.AssemblyLoad -= CurrentDomain_AssemblyLoad;
            }
        }

        Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            AssemblyName name = new AssemblyName(args.Name);
            Version minVersion;
            // Unlisted names return null so the request is left to other handlers or to the
            // runtime.
            if (!minVersions.TryGetValue(name.Name, out minVersion))
                return null;

            lock(assemblyLock)
            {
                // The name is marked before the load is tried, so the handler is removed after the
                // last name's first request even if that load returns null. Later requests for
                // these names then no longer reach this resolver.
                assembliesToResolve[name.Name] = true;
                if (!assembliesToResolve.Values.Where(val => val == false).Any())
                    AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            }

            return GetAssembly(name, minVersion);
        }
    }
}
