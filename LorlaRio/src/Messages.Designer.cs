using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LorlaRio
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Messages
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Messages() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("LorlaRio.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string arma_face_tip { get { return ResourceManager.GetString("arma_face_tip", resourceCulture); } }
        internal static string arma_face_tip_2 { get { return ResourceManager.GetString("arma_face_tip_2", resourceCulture); } }
        internal static string arma_face_tip_short { get { return ResourceManager.GetString("arma_face_tip_short", resourceCulture); } }
        internal static string arma_server_password_required { get { return ResourceManager.GetString("arma_server_password_required", resourceCulture); } }
        internal static string arma_server_ready { get { return ResourceManager.GetString("arma_server_ready", resourceCulture); } }
        internal static string arma_server_unavailable { get { return ResourceManager.GetString("arma_server_unavailable", resourceCulture); } }
        internal static string check_for_updates { get { return ResourceManager.GetString("check_for_updates", resourceCulture); } }
        internal static string check_for_updates_short { get { return ResourceManager.GetString("check_for_updates_short", resourceCulture); } }
        internal static string copy_password { get { return ResourceManager.GetString("copy_password", resourceCulture); } }
        internal static string delete_file_end { get { return ResourceManager.GetString("delete_file_end", resourceCulture); } }
        internal static string delete_file_short { get { return ResourceManager.GetString("delete_file_short", resourceCulture); } }
        internal static string delete_file_start { get { return ResourceManager.GetString("delete_file_start", resourceCulture); } }
        internal static string delete_profile_end { get { return ResourceManager.GetString("delete_profile_end", resourceCulture); } }
        internal static string delete_profile_short { get { return ResourceManager.GetString("delete_profile_short", resourceCulture); } }
        internal static string delete_profile_start { get { return ResourceManager.GetString("delete_profile_start", resourceCulture); } }
        internal static string download_end { get { return ResourceManager.GetString("download_end", resourceCulture); } }
        internal static string download_failed { get { return ResourceManager.GetString("download_failed", resourceCulture); } }
        internal static string download_short { get { return ResourceManager.GetString("download_short", resourceCulture); } }
        internal static string download_start { get { return ResourceManager.GetString("download_start", resourceCulture); } }
        internal static string enter_profile_name { get { return ResourceManager.GetString("enter_profile_name", resourceCulture); } }
        internal static string error { get { return ResourceManager.GetString("error", resourceCulture); } }
        internal static string installation_failed { get { return ResourceManager.GetString("installation_failed", resourceCulture); } }
        internal static string loading_server_list { get { return ResourceManager.GetString("loading_server_list", resourceCulture); } }
        internal static string loading_server_list_failed { get { return ResourceManager.GetString("loading_server_list_failed", resourceCulture); } }
        internal static string new_version { get { return ResourceManager.GetString("new_version", resourceCulture); } }
        internal static string no_file_selected { get { return ResourceManager.GetString("no_file_selected", resourceCulture); } }
        internal static string no_sound_player { get { return ResourceManager.GetString("no_sound_player", resourceCulture); } }
        internal static string no_sound_player_short { get { return ResourceManager.GetString("no_sound_player_short", resourceCulture); } }
        internal static string password_required { get { return ResourceManager.GetString("password_required", resourceCulture); } }
        internal static string query_failed { get { return ResourceManager.GetString("query_failed", resourceCulture); } }
        internal static string query_started { get { return ResourceManager.GetString("query_started", resourceCulture); } }
        internal static string replace_server_question { get { return ResourceManager.GetString("replace_server_question", resourceCulture); } }
        internal static string replace_server_question_short { get { return ResourceManager.GetString("replace_server_question_short", resourceCulture); } }
        internal static string security_warning { get { return ResourceManager.GetString("security_warning", resourceCulture); } }
        internal static string select_profile { get { return ResourceManager.GetString("select_profile", resourceCulture); } }
        internal static string select_sound_path { get { return ResourceManager.GetString("select_sound_path", resourceCulture); } }
        internal static string server_list_too_old { get { return ResourceManager.GetString("server_list_too_old", resourceCulture); } }
        internal static string sound_prof_already_exists { get { return ResourceManager.GetString("sound_prof_already_exists", resourceCulture); } }
        internal static string translator_homepage { get { return ResourceManager.GetString("translator_homepage", resourceCulture); } }
        internal static string ts_server_ready { get { return ResourceManager.GetString("ts_server_ready", resourceCulture); } }
        internal static string ts_server_unavailable { get { return ResourceManager.GetString("ts_server_unavailable", resourceCulture); } }
        internal static string tso_ready { get { return ResourceManager.GetString("tso_ready", resourceCulture); } }
        internal static string tso_unavailable { get { return ResourceManager.GetString("tso_unavailable", resourceCulture); } }
        internal static string up_to_date { get { return ResourceManager.GetString("up_to_date", resourceCulture); } }
    }
}
