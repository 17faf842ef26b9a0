/*
 * Stores a serializable external program entry: an activation flag written as an XML attribute,
 * plus the executable path and parameter string as elements. Both strings are empty by default.
 */
#region Using Directives

using Microsoft.VisualBasic.FileIO;
using System.Xml.Serialization;

using LorlaRio.PluginInterface;
#endregion

namespace LorlaRio
{
    public class ExternalApplicationProfile : IExternalApplicationProfile
    {
        #region private variables

      /// <summary>
      /// Defaults to false, so a new entry stays off until it is set.
      /// </summary>
      private bool activated;
    
      #endregion

      #region variables

      private string externalApplicationExecutable = "";
      private string parameters = "";

      #endregion

      #region public functions

      [XmlAttribute]
      public bool Activated
      {
        get { return activated; }
        set { activated = value; }
      }

      public string ExternalApplicationExecutable
      {
        get { return externalApplicationExecutable; }
        set { externalApplicationExecutable = value; }
      }

      /// <summary>
      /// Kept as one string rather than a list; any splitting into arguments is left to the code
      /// that launches the program.
      /// </summary>
      public string Parameters
      {
        get { return parameters; }
        set { parameters = value; }
      }
      #endregion
    }
}
