/*
 * Tests ProcessImageCollection.GetImageUri by its results. A known icon name gives its pack URI. A
 * name too long for a URI gives null and one traced warning naming UriFormatException. Each public
 * static icon field gives a URI whose path is a key in the assembly's compiled resources. Each
 * test instance adds its own capturing listener to the shared Trace.Listeners and removes it on
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Resources;
using com.ibm.team.RTC.NET.diagnostic;
using Xunit;

namespace com.ibm.team.process.ui
{
    public class ProcessImageCollectionTests : IDisposable
    {
        readonly CapturingListener listener = new CapturingListener();

        public ProcessImageCollectionTests()
        {
            // Registers the pack URI scheme, as a WPF application does.
            Assert.Equal("pack", PackUriHelper.UriSchemePack);
            Trace.Listeners.Add(listener);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(listener);
        }

        [Fact]
        public void GetImageUriGivesThePackUriOrNullWithAWarning()
        {
            Assert.Equal("pack://application:,,,/ProcessSatResources;component/images/Feeds.gif",
                ProcessImageCollection.GetImageUri(ProcessImageCollection.FEEDS_ICON).ToString());

            // The level is static, so it is set to Warning here to let the warning through
            // whatever an earlier test left it at.
            RTCTrace.AssemblyTraceLevel = TraceLevel.Warning;
            // Seventy thousand characters is more than System.Uri accepts, so building the URI
            // fails.
            Assert.Null(ProcessImageCollection.GetImageUri(new String('a', 70000)));
            Assert.Contains("UriFormatException", (String)Assert.Single(listener.Messages));
        }

        [Fact]
        public void EveryIconHasItsResourceUnderTheKeyOfItsUri()
        {
            Assembly assembly = typeof(ProcessImageCollection).Assembly;
            HashSet<String> keys = new HashSet<String>();
            using (ResourceReader reader = new ResourceReader(assembly.GetManifestResourceStream("ProcessSatResources.g.resources")))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    keys.Add((String)entry.Key);
                }
            }
            // Leaves only the icon names; the count check makes adding or removing an icon field
            // fail here until the number is updated.
            List<FieldInfo> icons = typeof(ProcessImageCollection).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.Name != "PACK_NAME" && f.Name != "COMPONENT_RESOURCE_PATH").ToList();

            Assert.Equal(33, icons.Count);
            foreach (FieldInfo icon in icons)
            {
                Uri uri = ProcessImageCollection.GetImageUri((String)icon.GetValue(null));
                // For FEEDS_ICON the path /ProcessSatResources;component/images/Feeds.gif gives
                // the key images/feeds.gif, since keys are compared in lowercase.
                String path = Uri.EscapeUriString(Uri.UnescapeDataString(uri.AbsolutePath));
                String key = path.Substring(path.IndexOf(";component/") + ";component/".Length).ToLowerInvariant();
                Assert.True(keys.Contains(key), icon.Name + ": no resource " + key);
            }
        }
    }
}
