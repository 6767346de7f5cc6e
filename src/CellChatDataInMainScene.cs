/*
 * Shows one chat message as a single line in a list cell. onShow takes the ResChatInfoRes from the
 * cell data, builds "[channel]sender:text" and passes the result through the emoji step into the
 * InlieText component.
 */
using UnityEngine;
using Message;
using Data.Beans;


public class CellChatDataInMainScene : SampleUICell {

    private ResChatInfoRes data;

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow() {
        base.onShow();
        // Only the first cell datum is read. If it is not a ResChatInfoRes, the assignment is
        // skipped and data keeps whatever it held before.
        if (mDatas != null && mDatas[0] is ResChatInfoRes) {
            data = mDatas[0] as ResChatInfoRes;
        }
        string content = string.Empty;
        // Word messages use the player's name as sender. System messages put language entry 1167
        // in that slot and use systemData as the text. Any other cell type leaves the content
        // empty.
        if (data.data.type == Message.ChatCellType.WORD) {
            content = string.Format("[{0}]{1}:{2}", getChatChannel(data.type), data.data.playerData.name, data.data.word.content);

        } else if (data.data.type == Message.ChatCellType.SYSTEM) {
            content = string.Format("[{0}]{1}:{2}", getChatChannel(data.type), BeanFactory.getLanguageContent(1167), this.data.data.systemData);
        }
        this.getComponent<InlieText>("txtContent").text = content.EmojijointRegex(28);
    }

    /// <summary>
    /// Maps a chat channel to its label from the language table; channels not listed fall back to
    /// entry 1126.
    /// </summary>
    private string getChatChannel(Message.ChatType type) {
        switch (type) {
            case Message.ChatType.WORLD:
                return BeanFactory.getLanguageContent(1110);
            case Message.ChatType.TEAM:
                return BeanFactory.getLanguageContent(1111);
            case Message.ChatType.PRIVATE:
                return BeanFactory.getLanguageContent(1168);
            case Message.ChatType.SysTem:
                return BeanFactory.getLanguageContent(1169);
            default:
                return BeanFactory.getLanguageContent(1126);
        }

    }
}
