namespace uFdiUIP.DataTypes
{
    /// <summary>
    /// A text with the locale (or key) it belongs to.
    /// </summary>
    public class LocalizedText
    {
        /// <summary>
        /// Creates a localized text.
        /// </summary>
        /// <param name="text">the text</param>
        /// <param name="locale">the locale or key of the text</param>
        public LocalizedText(string text, string locale)
        {
            Text = text;
            Locale = locale;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Gets the locale or key.
        /// </summary>
        public string Locale { get; }

        /// <summary>
        /// Gives the text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
