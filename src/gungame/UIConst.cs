namespace gungame
{
    /// <summary>
    /// Screen ids; each is the name of the screen's child under the Canvas.
    /// </summary>
    public class UIConst
    {
        public const string PANEL_MAIN = "PanelMain";
        public const string PANEL_GAME = "PanelGame";
        public const string POPUP_MESSAGE = "PopupMessage";
        public const string POPUP_FINISH = "PopupFinish";
        public const string POPUP_REGISTER = "PopupRegister";
        public const string POPUP_GET_ITEM = "PopupGetItem";
    }
}
