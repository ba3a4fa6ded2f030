using System;
using System.Collections;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// The class that calls the handler implementation to get string suggesitons for the suggestion-enabled control.
    /// </summary>
    public class SuggestionProvider : ISuggestionProvider
    {

        /// <summary>
        /// Never null after construction, because the constructor rejects null.
        /// </summary>
        private Func<String, IEnumerable> getSuggestionsMethod;

        /// <summary>
        /// Constructor that prevents instantiation without a handler method
        /// </summary>
        /// <param name="pGetSuggestionsMethod"></param>
        public SuggestionProvider(Func<String, IEnumerable> pGetSuggestionsMethod)
        {
            // Rejecting null here means GetSuggestions can call the delegate without a check.
            if (pGetSuggestionsMethod == null)
            {
                throw new ArgumentNullException("pGetSuggestionsMethod");
            }

            getSuggestionsMethod = pGetSuggestionsMethod;
        }

        /// <summary>
        /// Determine which text strings to display in the auto-completion drop down
        /// </summary>
        /// <param name="filter">A string filter used to refine the list of suggestions</param>
        /// <returns>IEnumerable of items.  Our Xaml template will call .ToString() to display each one.</returns>
        public IEnumerable GetSuggestions(String filter)
        {
            // Whatever the handler returns, including null, is passed through unchanged.
            return this.getSuggestionsMethod(filter);
        }
    }
}
