/// <summary>
/// Slot indexes in a cell's UIInterface, in the order each cell reads them (CellRMBItem: btnBuy
/// to txtDes; WindowIsNeedGuide: btn_no, btn_yes).
/// </summary>
public enum EScriptName
{
    btnBuy = 0,
    txtCount = 1,
    imgIcon = 2,
    txtPrice = 3,
    txtDes = 4,
    btn_no = 0,
    btn_yes = 1,
}
