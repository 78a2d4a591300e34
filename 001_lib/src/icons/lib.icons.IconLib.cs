/*
 * Implements IIconLib, whose callers ask for icon content as a Stream through getIconFile;
 * ClientInfo.CurrentIconLibrary starts out holding a new instance of this class.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace lib.icons;

public class IconLib : IIconLib
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IconLib()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void debugOut(object a_msg, params object[] a_param)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Stream getIconFile(string a_file)
	{
		return null;
	}
}
