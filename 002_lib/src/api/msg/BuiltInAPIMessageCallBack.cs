namespace lib.api.msg
{
    /// <summary>
    /// Called with the entry once the response to its message is ready.
    /// </summary>
    public delegate void BuiltInAPIMessageCallBack(BuiltInAPIMessageCallBackEntry a_entry);
}
