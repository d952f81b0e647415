/*
 * Caches per-code message flags that are kept in the registry. Messages loads the list through
 * RegistryHelper on first access, and falls back to an empty list when loading reports failure.
 * GetMessage returns the first entry with the given code. Otherwise it creates a not-accepted
 * entry, writes it through RegistryHelper and adds it to the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace qualelia.CaptureCAM.Utility
{
    public class PersistedMessage
    {
        public string Code { get; set; }
        public Boolean IsAccepted { get; set; }

        public PersistedMessage (string code)
        {
            Code = code;
        }                
    }

    public static class PersistedMessageFactory
    {
        private static List<PersistedMessage> _messages = null;

        public static List<PersistedMessage> Messages
        {
            get
            {
                if (_messages != null)
                {
                    return _messages;
                }

                // Attempt to load the messages from the registry
                if (!RegistryHelper.GetPersistedMessages(out _messages))
                {
                    _messages = new List<PersistedMessage>();
                }
                return _messages;
            }
        }

        public static PersistedMessage GetMessage(string code)
        {
            PersistedMessage msg = Messages.Find(m => m.Code == code);
            if (msg == null)
            {
                msg = new PersistedMessage(code);
                msg.IsAccepted = false;
                RegistryHelper.UpdatePersistedMessage(msg);
                // _messages is non-null here because the Messages call above has already filled
                // it.
                _messages.Add(msg);                
            }
            return msg;
        }
    }
}
