/*
 * Checks the program's loggers through what they leave behind. Two Messages-pane loggers write
 * into a LinkableRichTextBox, whose link targets and text are then read, the targets through
 * private state by reflection. ModelerLog raises a log4net event for an item's error, caught by a
 * memory appender that is attached for that one call only.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using SelviTix.GeoDataModeler.Logging;
using SelviTix.GeoDataModeler.Views;
using SelviTix.Modeler.Core.Framework;
using Xunit;

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// The program's loggers: links in the Messages pane, and the level an item's error reaches log4net at.
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// The targets of the clickable ranges of a pane, in order.
        /// </summary>
        static string[] Links(LinkableRichTextBox box)
        {
            // Reads the private _cursorPairs field and each pair's LinkTarget property by name, so
            // renaming either breaks this helper only at run time, with a null reference rather
            // than a compile error.
            var pairs = (IEnumerable)typeof(LinkableRichTextBox).GetField("_cursorPairs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            return pairs.Cast<object>().Select(p => (string)p.GetType().GetProperty("LinkTarget").GetValue(p)).ToArray();
        }

        [Fact]
        public void MessageBeginningWithALinkLinksOnlyThePath()
        {
            var messages = new LinkableRichTextBox();
            var errors = new LinkableRichTextBox();
            messages.CreateControl();
            errors.CreateControl();

            // Both logger types write to the same messages pane in call order, so the newer
            // logger's line comes first. In each message the link tags are removed, only the path
            // between them becomes a link target, and every message ends with a newline.
            new MultiLoggerNew2(errors, messages, new ProgressBar(), new ToolStripLabel()).AddMessage("<link>/out/report.xlsx</link> written");
            new MultiLoggerNew(errors, messages, new ProgressBar()).AddMessage("<link>/out/log.txt</link> written");

            Assert.Equal(new[] { "/out/report.xlsx", "/out/log.txt" }, Links(messages));
            Assert.Equal("/out/report.xlsx written\n/out/log.txt written\n", messages.Text);
        }

        [Fact]
        public void ModelerLogWritesAnItemsErrorAtErrorLevel()
        {
            var log = new ModelerLog();
            var memory = new MemoryAppender();
            // Configure attaches the appender to the root of the default repository. The finally
            // block detaches it again so that logging from later tests is not captured here.
            BasicConfigurator.Configure(memory);
            try
            {
                log.AddError("Field PARCELS.ZONE failed", new MetadataRep<string> { ChangeSource = "edited.xlsx" });
            }
            finally
            {
                ((Hierarchy)LogManager.GetRepository()).Root.RemoveAppender(memory);
            }

            // Assert.Single also requires that AddError raised exactly one event.
            LoggingEvent logged = Assert.Single(memory.GetEvents());
            Assert.Equal(Level.Error, logged.Level);
            // The rendered text is the message followed by "because of" and the item's
            // ChangeSource.
            Assert.Equal("Field PARCELS.ZONE failed because of edited.xlsx", logged.RenderedMessage);
        }
    }
}
