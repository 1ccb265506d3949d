/*
 * A ManualLabelUpdater that overrides Start, so it inherits the label field and both the plain and
 * localized text setters.
 */
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI
{
    public class LineDescriptionController : ManualLabelUpdater
    {
        /// <summary>
        /// Overrides the base Start method that Unity calls before the first frame.
        /// </summary>
        public override void Start() { }
    }
}
