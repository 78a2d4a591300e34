/*
 * Holds a Hashtable for logger configuration mappings, empty when created.
 */
using System.Collections;

namespace lib.data
{
    public class LoggerConfigAttribute
    {
        public IDictionary loggerConfigMapping = new Hashtable();
    }
}
