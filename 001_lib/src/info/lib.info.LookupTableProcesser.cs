/*
 * Base class for post-processing lookup tables by key, optionally with a language, and for
 * supplying lookup and lookup-parameter tables. Every member is virtual so a subclass can replace
 * it, and ClientInfo.LookupProcesser holds the instance in use. The base methods leave the given
 * table unchanged and return null.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace lib.info;

public class LookupTableProcesser
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void processLookupTable(string a_lookup_key, DataTable a_table)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void processLookupTable(string a_language, string a_lookup_key, DataTable a_table)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual DataTable getLookupDataTable()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual DataTable getLookupParamDataTable()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string getLookupParamDefaultString(string a_data_type, string a_default)
	{
		return null;
	}
}
