namespace qualelia.Logging
{
    /// <summary>
    /// A log level. There are only the four instances below, so levels compare by reference;
    /// a logger's threshold compares on ID.
    /// </summary>
    public sealed class Level
    {
        public static readonly Level Debug = new Level(0, "Debug");
        public static readonly Level Info = new Level(1, "Info");
        public static readonly Level Warning = new Level(2, "Warning");
        public static readonly Level Exception = new Level(3, "Exception");

        private Level(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }
    }
}
