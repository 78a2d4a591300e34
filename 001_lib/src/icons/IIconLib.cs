/*
 * Contract for obtaining an icon's contents as a stream, given a file name.
 */
using System.IO;

namespace lib.icons;

public interface IIconLib
{
	Stream getIconFile(string a_file);
}
