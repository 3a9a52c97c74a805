namespace SR300
{
    /// <summary>
    /// The firmware version numbers and status the panel reported last.
    /// </summary>
    class Version
    {
        public static ds.VersionDataTable version = new ds.VersionDataTable();
    }
}
