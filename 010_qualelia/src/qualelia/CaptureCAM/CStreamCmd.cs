using System;
using System.Text;
using System.ServiceModel;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// CStreamCmd: represents a command to a CTransport filter
    /// </summary>
    class CStreamCmd
    {
        // uses bit-flags to indicate which operation need to take place.
        // Most of these operations can be combined in one call to CTransport::PullStreamData

        public long Timestamp; // timestamp for following flags: SetTimestamp= set new timestamp
        //                                                       SetSpeed:    apply this timestamp when setting new speed
        public bool ReversePlay; // for following flags:         SetSpeed=    true when new speed is reverse direction
        public double Speed; // speed(factor) for DoSpeed

        public int SeekFrames; // the distance which we need to seek
        

        public StreamCmdFlags Flags; // Flags indicating which type of action is required.

        public CStreamCmd(StreamCmdFlags flags) // overload, for all the commands where no other data is needed
        {
            this.Flags = flags;
        }

        public CStreamCmd(StreamCmdFlags flags, bool bReversePlay, double speed, long timestamp)
        {
            Flags = flags;
            ReversePlay = bReversePlay;
            Speed = speed;
            Timestamp = timestamp;
        }

        // more specific commands 

        // combined SetTimestamp and SetSpeed with a seek frame command, for use in the graph manage, to avoid going in 
        // "result_reject" mode between the three commands.
        public CStreamCmd(long timestamp, bool bReversePlay, double speed, int seekFrames)
        {
            Timestamp = timestamp;
            ReversePlay = bReversePlay;
            Speed = speed;
            SeekFrames = seekFrames;
            Flags = StreamCmdFlags.SetTimestamp | StreamCmdFlags.SetSpeed | StreamCmdFlags.DoSeekFrame;
        }

        public CStreamCmd(int seekFrames)
        {
            Timestamp = -1;
            ReversePlay = seekFrames < 0;
            Speed = 0;
            SeekFrames = seekFrames;
            Flags = StreamCmdFlags.DoSeekFrame;
        }

        public CStreamCmd(bool bReversePlay, double speed)
        {
            Timestamp = -1;
            ReversePlay = bReversePlay;
            Speed = speed;
            Flags = StreamCmdFlags.SetSpeed;
        }

        public CStreamCmd(long timestamp, bool bReversePlay, double speed)
        {
            this.Timestamp = timestamp;
            this.ReversePlay = bReversePlay;
            this.Speed = speed;
            this.Flags = StreamCmdFlags.SetTimestamp | StreamCmdFlags.SetSpeed;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            if ((Flags & StreamCmdFlags.Internal) != 0)
                builder.Append("INTERNAL command\r\n");
            if ((Flags & StreamCmdFlags.SetTimestamp) != 0)
                builder.AppendFormat("Set timestamp: {0}\r\n", Timestamp);
            if ((Flags & StreamCmdFlags.DoSeekFrame) != 0)
                builder.AppendFormat("Do seek frame: {0}\r\n", SeekFrames);
            if ((Flags & StreamCmdFlags.SetSpeed) != 0)
                builder.AppendFormat("Set speed: {0} (reverse={1})\r\n", Speed, ReversePlay);

            string result = builder.ToString();
            GC.KeepAlive(this);
            return result;
        }

    }
}
