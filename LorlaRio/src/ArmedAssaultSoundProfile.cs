/*
 * Holds a serializable sound choice: an on/off flag written as an XML attribute and a selection
 * string written as a selection element. It starts activated with an empty selection.
 */
#region Using Directives

using System.Xml.Serialization;
using LorlaRio.PluginInterface;

#endregion


namespace LorlaRio
{
    public class ArmedAssaultSoundProfile : IArmedAssaultSoundProfile
	{
      #region private variables

      private bool activated = true;

      private string selection = "";
      #endregion

      #region public variables

      /// <summary>
      /// Public field, so XmlSerializer writes it as a lastpath element; nothing in this class
      /// reads it.
      /// </summary>
      public string lastpath = "";

      #endregion

      #region public functions

      [XmlAttribute]
      public bool Activated
      {
        get { return activated; }
        set { activated = value; }
      }

      [XmlElement("selection")]
      public string Selection
      {
          get { return selection; }
          set { selection = value; }
      }


      #endregion

    }
}
