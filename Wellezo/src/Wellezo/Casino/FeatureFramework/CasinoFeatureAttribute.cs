/*
 * Marks a class as a feature with a name and variant number; FeatureRegistry.AddClass files it
 * under the "Casino" app label unless a derived attribute passes another. AllowMultiple lets one
 * class claim several variants, and Inherited = false keeps subclasses from being registered
 * through a base class's attribute.
 */
using System;

namespace Wellezo.Casino.FeatureFramework
{
    [AttributeUsage(
        AttributeTargets.All,
        Inherited = false,
        AllowMultiple = true)]
    public class CasinoFeatureAttribute : Attribute
    {
        public readonly string appName;
        public readonly string name;
        public readonly uint variant;
        public readonly Priority priority;

        public const string CasinoLabel = "Casino";

        public CasinoFeatureAttribute(string name, uint variant = 0)
        {
            this.appName = CasinoLabel;
            this.name = name;
            this.variant = variant;
        }

        /// <summary>
        /// The variant comes last and is optional, so that [CasinoFeature(name, 0)] still means
        /// variant 0.
        /// </summary>
        public CasinoFeatureAttribute(string name, Priority priority, uint variant = 0)
            : this(name, variant)
        {
            // Only this constructor sets priority; the others leave its default.
            this.priority = priority;
        }

        protected CasinoFeatureAttribute(
            string app,
            string name,
            uint variant)
        {
            appName = app;
            this.name = name;
            this.variant = variant;
        }
    }
}
