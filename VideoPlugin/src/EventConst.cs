namespace VideoPlugin
{
    /// <summary>
    /// 窗口消息 sent to the output window (ShowWindow.WndProc).
    /// </summary>
    public enum EventConst
    {
        /// <summary>
        /// WM_USER: wParam = render id of the area whose item has finished, lParam = 0.
        /// </summary>
        REMOVE_AREA_MSG = 0x0500,
    }
}
