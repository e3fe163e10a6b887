/*
 * Checks that a UIConfiguration built from XML text reads each section through the class named by
 * its type attribute. It also checks that child elements are placed and copied, that a second file
 * layers onto the same objects, that elements it cannot create are skipped, and that widget and
 * menu group lookups answer. Each test writes its XML to a temporary file, because Load takes only
 * a path.
 */
namespace Tests.ProfibusUip
{
    using System.IO;
    using System.Linq;
    using uFdiUIP.Core.Configuration;
    using uFdiUIP.Core.TypeLoaders;
    using Xunit;

    public class ConfigurationTests
    {
        /// <summary>
        /// Assembly-qualified name, resolved by the TypeLoader; each section carrying it is created
        /// as that class instead of a plain Section.
        /// </summary>
        private const string SmartSection = "uFdiUIP.Core.Configuration.SmartParserSection, uFdiUIP.Core";

        /// <summary>
        /// The first section registers the names that typeof refers to; the template section holds
        /// OkCancel so that insert can pull it into Main.
        /// </summary>
        private const string BaseFile = @"<configuration>
  <configurationElementTypeSection>
    <add name='widget' type='uFdiUIP.Core.Configuration.ControlDefinition, uFdiUIP.Core' />
    <add name='menuGroup' type='uFdiUIP.Core.Configuration.MenuGroupDefinition, uFdiUIP.Core' />
  </configurationElementTypeSection>
  <templateSection type='" + SmartSection + @"'>
    <add typeof='widget' name='OkCancel'><add typeof='widget' name='Ok' /><add typeof='widget' name='Cancel' /></add>
  </templateSection>
  <widgetSection type='" + SmartSection + @"'>
    <add typeof='widget' name='Main'>
      <add typeof='widget' name='B' />
      <add typeof='widget' name='C' />
      <add typeof='widget' name='A' insertAtBeginning='true' />
      <add typeof='widget' name='E' insertAtEnd='true' />
      <add typeof='widget' name='AfterB' insertAfter='B' />
      <add typeof='widget' name='BeforeC' insertBefore='C' />
      <insert name='OkCancel' />
    </add>
    <widget name='Plain' />
  </widgetSection>
  <navigationSection type='" + SmartSection + @"'>
    <add typeof='menuGroup' name='MainMenuGroup' />
  </navigationSection>
</configuration>";

        /// <summary>
        /// Loaded after BaseFile into the same configuration, so refine and remove act on the Main
        /// element already read.
        /// </summary>
        private const string LayerFile = @"<configuration>
  <widgetSection type='" + SmartSection + @"'>
    <refine typeof='widget' name='Main'>
      <refine typeof='widget' name='B' value='refined' />
      <remove typeof='widget' name='C' />
    </refine>
  </widgetSection>
</configuration>";

        private static UIConfiguration Load()
        {
            var configuration = new UIConfiguration(new TypeLoader(), ProfibusUipSetup.Logger);
            Assert.True(Load(configuration, BaseFile));
            return configuration;
        }

        private static bool Load(UIConfiguration configuration, string content)
        {
            // Load first checks that the file exists, so the text must be on disk; the file is
            // deleted right after, whatever Load answered.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            bool loaded = configuration.Load(path);
            File.Delete(path);
            return loaded;
        }

        [Fact]
        public void ParsesAddsPlacementsTemplatesAndLayeredRefineAndRemove()
        {
            var configuration = Load();
            var main = configuration.GetSection("widgetSection").GetElement("Main");

            // The expected order traces the placement attributes: A moves to the front, AfterB
            // lands after B, BeforeC before C, and the inserted OkCancel follows E.
            Assert.Equal(new[] { "A", "B", "AfterB", "BeforeC", "C", "E", "OkCancel" }, main.Children.Select(C => C.Name));
            var inserted = (ConfigurationElement)main.GetElement("OkCancel");
            Assert.Same(main, inserted.Parent);
            Assert.Equal(new[] { "Ok", "Cancel" }, inserted.Children.Select(C => C.Name));
            Assert.Same(inserted, inserted.Children[0].Parent);
            // The inserted OkCancel must be a distinct object from the template, re-parented to
            // Main.
            Assert.NotSame(configuration.GetSection("templateSection").GetElement("OkCancel"), inserted);

            // The main reference taken before this load is checked again, so refine must change
            // that object in place rather than replace it.
            Assert.True(Load(configuration, LayerFile));

            Assert.Equal(new[] { "A", "B", "AfterB", "BeforeC", "E", "OkCancel" }, main.Children.Select(C => C.Name));
            Assert.Equal("refined", ((ConfigurationElement)main.GetElement("B")).Value);
        }

        [Fact]
        public void ElementsWhoseTypeCannotBeCreatedAreSkipped()
        {
            var configuration = new UIConfiguration(new TypeLoader(), ProfibusUipSetup.Logger);

            // Adds an add whose typeof is unregistered and an element name with no mapping; Load
            // must still answer true and drop both.
            Assert.True(Load(configuration, BaseFile.Replace("<widget name='Plain' />", "<add typeof='missing' name='Lost' /><unknown name='Lost2' /><widget name='Plain' />")));

            Assert.Equal(new[] { "Main", "Plain" }, configuration.GetSection("widgetSection").Children.Select(C => C.Name));
        }

        [Fact]
        public void LooksUpWidgetAndMenuGroupDefinitions()
        {
            var configuration = Load();

            Assert.Equal("widget", configuration.GetWidgetDefinition("Plain").TypeOf);
            Assert.Equal("Main", configuration.GetWidgetDefinition("Main").Name);
            Assert.Null(configuration.GetWidgetDefinition("Missing"));
            // Null and unknown names give null rather than an exception.
            Assert.Null(configuration.GetWidgetDefinition(null));
            // Without a name, the single menu group of BaseFile is expected.
            Assert.Equal("MainMenuGroup", configuration.GetMenuGroupDefinition().Name);
            Assert.Null(configuration.GetMenuGroupDefinition("Missing"));
        }
    }
}
