/*
 * Relaxes the 1.0 requirements: only creating the settings is checked, and a settings control that
 * cannot be created yields null instead of an exception, so a plugin of this version can work
 * without any control type.
 */
using System;
using System.Collections.Generic;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public abstract class UserPluginV110 : UserPluginV100
    {
        public override IEnumerable<PluginMessage> CheckMinRequirements()
        {
            var result = new List<PluginMessage>();
            try
            {
                CreateSettings();
                return result;
            }
            catch (Exception e)
            {
                result.Add(new PluginMessage { MessageType = QualeliaMessageType.Error, Text = e.Message });
            }

            return result;
        }

        public override PluginSettingsCtrl CreatePluginSettingsControl(PluginSettings settings)
        {
            try
            {
                return base.CreatePluginSettingsControl(settings);
            }
            catch
            {
                return null;
            }
        }
    }
}
