/*
 * Wraps WCF calls so that failures are logged instead of thrown. ExecuteWCF opens a client, runs
 * one call, and always closes it afterwards, falling back to Abort when Close fails; on error the
 * void form just returns and the value form returns a default. ExecuteWcfOnChannel runs a call on
 * a channel the caller already holds, without opening or closing it, and on error logs, returns a
 * default where there is one, and tries to recover the client only if it is faulted.
 */
using System;
using System.ServiceModel;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    public static class WcfExtensions
    {
        /// <summary>
        /// The client is closed in finally even on success, so each client instance serves a single
        /// ExecuteWCF call, since a closed WCF communication object cannot be opened again.
        /// </summary>
        public static void ExecuteWCF<TClient>(this TClient client, Action<TClient> method)
            where TClient : ICommunicationObject
        {
            try
            {
                // A null method with a non-null client still reaches finally, so that client is
                // closed without ever being used.
                if (client == null ||
                   method == null)
                {
                    return;
                }

                client.Open();

                method.Invoke(client);
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "WcfExtensions ExecuteWCF<TClient>");
            }
            finally
            {
                KillConnection(client);
            }
        }

        public static TRes ExecuteWCF<TClient, TRes>(this TClient client,
            Func<TClient, TRes> method)
            where TClient : ICommunicationObject
        {
            // Falls back to default(TRes): null for reference types, 0 or false for numeric and
            // bool results.
            return ExecuteWCF<TClient, TRes>(client, method, default(TRes));
        }

        public static TRes ExecuteWCF<TClient, TRes>(this TClient client,
                   Func<TClient, TRes> method,
                   TRes defaultValue)
            where TClient : ICommunicationObject
        {
            try
            {
                if (client == null ||
                   method == null)
                {
                    return defaultValue;
                }

                client.Open();

                return method.Invoke(client);
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "WcfExtensions ExecuteWCF<TClient, TRes>");
                return defaultValue;
            }
            finally
            {
                KillConnection(client);
            }
        }

        /// <summary>
        /// Close comes first for an orderly shutdown; any failure there falls through to Abort,
        /// whose own errors are swallowed so the finally blocks never throw.
        /// </summary>
        private static void KillConnection(ICommunicationObject client)
        {
            if (client == null)
                return;
            try
            {
                client.Close();
            }
            catch (Exception)
            {
                // Mono's ClientBase.Abort first creates the channel, which throws when the server is down
                try { client.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Opens and closes nothing: the channel stays with the caller and client is touched only
        /// after a failure. A null method throws inside the try and is logged like any other call
        /// failure.
        /// </summary>
        public static void ExecuteWcfOnChannel<TIntf>(
                      this TIntf channel,
                      Action<TIntf> method,
                      ICommunicationObject client)
        {
            try
            {
                method.Invoke(channel);
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "WcfExtensions ExecuteWcfOnChannel<TIntf>");
                ReOpenClient(client);
            }
        }

        public static TRes ExecuteWcfOnChannel<TIntf, TRes>(
            this TIntf channel,
            Func<TIntf, TRes> method,
            TRes defaultvalue,
            ICommunicationObject client)
        {
            try
            {
                return method.Invoke(channel);
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex, "WcfExtensions ExecuteWcfOnChannel<TIntf, TRes>");
                ReOpenClient(client);
                return defaultvalue;
            }
        }

        private static void ReOpenClient(ICommunicationObject client)
        {
            // Only a faulted client is aborted; one that is still open stays usable.
            if (client != null && client.State == CommunicationState.Faulted)
            {
                // Errors from Abort or Open are swallowed, so callers see nothing beyond the
                // logged call failure and the default result.
                try
                {
                    client.Abort();
                    client.Open();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
