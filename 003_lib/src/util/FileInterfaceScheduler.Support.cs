using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using lib.data;
using lib.info;

namespace lib.util
{
    /// <summary>
    /// Called after an upload's stored procedure has run.
    /// </summary>
    public delegate void PostUploadStoredProc(DataRow a_row);

    public partial class FileInterfaceScheduler
    {
    }
}
