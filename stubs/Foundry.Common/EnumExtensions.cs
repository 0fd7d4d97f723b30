// Replacement for the maker's Foundry.Common library: display text of enum members.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Foundry.Common
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's DescriptionAttribute text, else its name.
        /// </summary>
        public static string ToStringDescription(this Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            if (field == null)
            {
                return name;
            }

            var attribute = field.GetCustomAttribute<DescriptionAttribute>();
            return attribute != null ? attribute.Description : name;
        }
    }
}
