/*
 * Keeps the standard editor window's size and position in the settings record
 * "FormStandardEditor". Load reads the integer slots Width, Height, Left and Top, and Save writes
 * the same slots back.
 */
using System.Drawing;

using Lorrorel;

namespace Unarch5 {
public class FormStandardEditorSettingsClass: IBlospConfigurationFileClient {

    public Size  Size                    { get { return m_Size; } set { m_Size=value; }}
    public Point Location                { get { return m_Location; } set { m_Location=value; }}

    /// <summary>
    /// The window starts at 800 by 500, placed at 100,100, until Load or a setter replaces these
    /// values.
    /// </summary>
    private Size m_Size=new Size(800,500);
    private Point m_Location=new Point(100,100);

    public void Load(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormStandardEditor");

        // Assigns to the struct field's members directly, which would not compile through the Size
        // or Location property.
        m_Size.Width=setting.SlotAsInteger("Width",m_Size.Width);
        m_Size.Height=setting.SlotAsInteger("Height",m_Size.Height);

        m_Location.X=setting.SlotAsInteger("Left",m_Location.X);
        m_Location.Y=setting.SlotAsInteger("Top",m_Location.Y);

    }

    public void Save(BlospDatabase db) {

        BlospExpression setting=db.FindOrCreate("FormStandardEditor");

        setting.SetSlotValue("Width",m_Size.Width);
        setting.SetSlotValue("Height",m_Size.Height);

        setting.SetSlotValue("Left",m_Location.X);
        setting.SetSlotValue("Top",m_Location.Y);

    }
}

}
