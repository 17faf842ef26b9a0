/*
 * Holds three on/off settings for an overlay, each true by default, behind the
 * ITeamspeakOverlayProfile interface. When written with XmlSerializer, Activated becomes an
 * attribute of the profile element, while NoBetaWarning and EnableOnStart become child elements.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio {
        public class TeamspeakOverlayProfile : ITeamspeakOverlayProfile {
                private bool activated = true;

                private bool noBetaWarning = true;

                private bool enableOnStart = true;

                [XmlAttribute()]
                public bool Activated {
                        get { return activated; }
                        set { activated = value; }
                }

                public bool NoBetaWarning {
                        get { return noBetaWarning; }
                        set { noBetaWarning = value; }
                }

                public bool EnableOnStart {
                        get { return enableOnStart; }
                        set { enableOnStart = value; }
                }
        }
}
