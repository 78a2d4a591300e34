namespace lib.util
{
    /// <summary>
    /// How a file interface exports: line by line from its SQL, or as a report.
    /// </summary>
    public enum FileInterfaceExportType
    {
        Text = 0,
        Report = 1
    }

    /// <summary>
    /// How a file interface finds the file it imports: by its name, or by a name built from fields.
    /// </summary>
    public enum FileInterfaceImportType
    {
        File = 0,
        SQLConcatenation = 1
    }
}
