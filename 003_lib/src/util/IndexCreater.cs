using System;

namespace lib.util
{
    /// <summary>
    /// Makes keys that no other IndexCreater makes.
    /// </summary>
    public class IndexCreater
    {
        public string getCreateIndex()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
