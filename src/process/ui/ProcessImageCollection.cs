/*
 * Maps icon file names to WPF images loaded from the images folder of the ProcessSatResources
 * assembly through pack URIs. Each constant below is a bare file name, and callers pass one to
 * GetImageUri, GetImageSource or GetImage. Each of these builds on the one before it. The name is
 * appended to a fixed pack-URI prefix, the URI is wrapped in a BitmapImage, and that source is set
 * on a new Image control. Failures are traced at Warning level through RTCTrace and become a null
 * return from GetImageUri and GetImage, while GetImageSource lets exceptions reach its caller.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using com.ibm.team.RTC.NET.diagnostic;

namespace com.ibm.team.process.ui
{
    /// <summary>
    /// Helps out the process sat ui clients by managing the pluggable image resources.
    /// </summary>
    public static class ProcessImageCollection
    {
        static readonly String ASSEMBLY_PATH = "ProcessSatResources";
        public const String PACK_NAME = "pack://application:,,,/";
        public const String COMPONENT_RESOURCE_PATH = ";component/images/";
        

        static readonly String IMAGE_PATH_PREFIX = PACK_NAME + ASSEMBLY_PATH + COMPONENT_RESOURCE_PATH;

        // SHARED ICONS
        public static String PROJECT_AREA_ROOT_ICON = "project_areas_folder.gif";
        public const String ACCEPT_TEAM_INVITE = "accept_team invit.gif";
        public const String JAZZ_RTC_ICON = "RTC_16.png";
        
        // REPOSITORY CONNECTION ICONS
        public const String REPOSITORY_CONNECTION_ROOT_ICON = "external_repos_obj.gif";
        public const String REPOSITORY_CONNECTIONS_OBJECT_LOGGED_ICON = "repository_logged_in.gif";
        public const String REPOSITORY_CONNECTIONS_OBJECT_LOGOUT_ICON = "repository_rep.gif";
        public const String REPOSITORY_CONNECTIONS_OBJECT_ERROR_OVERLAY_ICON = "error_co.gif";

        // PROJECT AREA ICONS
        public const String ARCHIVED_PROJECT_AREA_ICON = "projectarea_archived_obj.gif";
        public const String PROJECT_AREA_ICON = "projectarea_obj.gif";
        public const String CONNECT_PROJECT_AREA_ICON = "connect_pa_co.gif";
        public const String LOGGED_OUT_PROJECT_AREA_ICON = "uninitialized_pa_obj.gif";

        // SANDBOX ICONS
        public const String STREAMS_ICON = "streams_obj.gif";
        public const String STREAM_ICON = "stream_obj.gif";
        public const String COMPONENT_ICON = "compont_unld_obj.gif";
        
        // FAVOURITES
        public const String USER_ICON = "user_obj.gif";
        public const String FAVOURITES_ICON = "favorites_domain.gif";
  
        // FEEDS
        public const String FEEDS_ICON = "Feeds.gif";
        public const String FEEDS_OBJECT_ICON = "feeds_evnt_etern_obj.gif";

        // MY WORK SPACES
        public const String MYWORKSPACES_ROOT_ICON = "workspaces_obj.gif";
        public const String NEW_REPO_CONN = "add_team_server.gif";

        // MY TEAM AREAS
        public const String MY_TEAM_AREA_ROOT_ICON = "myteamareas_obj.gif";
        public const String TEAM_AREA_ICON = "teamarea_obj.gif";
        
        // WORKITEMS
        public const String WORKITEM_OBJECT_ICON = "wi_history_obj.gif";
        public const String WORKITEM_HISTORY_ICON = "historycollectn_obj.gif";
        public const String SANDBOX_HISTORY_ICON = "sandbox-history_obj.gif";

        // QUERIES
        public const String QUERIES_ICON = "wrkitmqurs_obj.gif";
        public const String QUERY_ICON = "wrkitmqur_obj.gif";
        public const String FOLDER_ICON = "folder_obj.gif";

        // BUILDS
        public const String BUILDS_ICON = "builds_obj.gif";
        public const String REPORTS_ICON = "reports_obj.gif";

        // GENERAL
        public const String REFRESH_ICON = "refresh_co.gif";
        public const String DELETE_ICON = "delete_edit.gif";

        // ONLINE/OFFLINE
        public const String PRESENCE_OFFLINE = "presence_offline.gif";
        
        /// <summary>
        /// Creates a new Image on every call, since a WPF element can have only one visual parent.
        /// Any exception from building the source, including the one BitmapImage throws for a null
        /// URI, is traced and turned into null.
        /// </summary>
        public static Image GetImage(String iconName)
        {
            try
            {
                Image image = new Image();
                image.Source = GetImageSource(iconName);
                return image;
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the one
                // traced line.
                RTCTrace.Msg(TraceLevel.Warning, ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Has no exception handling of its own, so when GetImageUri returns null, the BitmapImage
        /// constructor throws ArgumentNullException straight to the caller.
        /// </summary>
        public static ImageSource GetImageSource(String iconName)
        {
            Uri uri = GetImageUri(iconName);

            return new BitmapImage(uri);
        }

        public static Uri GetImageUri(String iconName)
        {
            try
            {
                // UriKind.Absolute requires the full pack scheme in the string. If the appended
                // name makes the string an invalid URI, UriFormatException is thrown, and the
                // catch below turns it into a traced warning and a null result.
                return new Uri(IMAGE_PATH_PREFIX + iconName, UriKind.Absolute);
            }
            catch (Exception ex)
            {
                RTCTrace.Msg(TraceLevel.Warning, ex.ToString());
                return null;
            }
        }
    }
}
