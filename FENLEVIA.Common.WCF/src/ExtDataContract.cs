/*
 * Finds and caches, per runtime type, the properties marked with DataMember and not with
 * DataContractStringIgnore. That list drives both a member-by-member copy between two instances
 * and a readable one-line rendering of an object. The rendering recurses into nested data
 * contracts and collections of them and lists other arrays and enumerables item by item. In short
 * format, collections over the item limit are replaced by their counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using FENLEVIA.Common.Utils;

namespace FENLEVIA.Common.WCF
{
    public static class ExtDataContract
    {
        /// <summary>
        /// The check is strictly greater-than, so a collection of 10 items is still listed in full
        /// while one of 11 prints as Count=11.
        /// </summary>
        private const int MaxShortFormatItems = 10; //Make this bigger if we start getting too few items on our short format strings.
        /// <summary>
        /// Keyed by runtime type; each value is the LINQ query itself, so the attribute filtering
        /// runs again whenever the sequence is enumerated.
        /// </summary>
        private static Dictionary<Type, IEnumerable<PropertyInfo>> _dataMembers = new Dictionary<Type, IEnumerable<PropertyInfo>>();

        public static IEnumerable<PropertyInfo> DataMembers(this IDataContract data)
        {
            return ThreadingUtils.LockedInvoke(_dataMembers, () =>
            {
                // Keyed on GetType() rather than T, so a derived instance gets its own entry with
                // the derived type's members; inherited attributes count as well.
                if (!_dataMembers.ContainsKey(data.GetType()))
                    _dataMembers.Add(data.GetType(), data.GetType().GetProperties().Where(property => property.GetCustomAttributes(typeof(DataMemberAttribute), true).Any()).Where(property => property.GetCustomAttributes(typeof(DataContractStringIgnoreAttribute), true).Any() == false));

                return _dataMembers[data.GetType()];
            });
        }

        public static void CloneDataMembers<T>(this T source, T destination) where T : IDataContract
        {
            // Values are assigned as they are, so reference-type members end up shared between
            // source and destination rather than copied.
            source.DataMembers().ForEach(property => property.SetValue(destination, property.GetValue(source, null), null));
        }

        public static string DataContractToString<T>(this T data) where T : IDataContract
        {
            return data.DataContractToString(true);
        }

        public static string DataContractToString<T>(this T data, bool recursive) where T : IDataContract
        {
            return data.DataContractToString(recursive, false);
        }

        public static string DataContractToString<T>(this T data, bool recursive, bool shortFormat) where T : IDataContract
        {
            var result = new StringBuilder();
            // A null value prints as (null); null items inside a collection render the same way
            // through this overload.
            if (data == null)
                result.Append("(null)");
            else if (data is IEnumerable<IDataContract>)
                result.Append("Items=[{0}]".FormatArgs(((IEnumerable<IDataContract>)data).DataContractToString(recursive, shortFormat)));
            else
            {
                result.Append("{0}  --  ".FormatArgs(data.GetType()));
                result.Append(data.DataMembers().Select(property =>
                    {
                        string fieldValue = null;
                        var propertyValue = property.GetValueOptimized(data);
                        if (propertyValue is IDataContract)
                        {
                            // With recursive false, the nested member leaves fieldValue null and
                            // is dropped by the filter after Select.
                            if (recursive)
                                fieldValue = "{0}=[{1}]".FormatArgs(property.Name, ((IDataContract)propertyValue).DataContractToString(recursive, shortFormat));
                        }
                        else if (propertyValue is IEnumerable<IDataContract>)
                        {
                            if (recursive)
                                fieldValue = "{0}={1}".FormatArgs(property.Name, ((IEnumerable<IDataContract>)propertyValue).DataContractToString(recursive, shortFormat));
                        }
                        else if (!(propertyValue is string) && (propertyValue is IEnumerable<object> || propertyValue is Array))
                        {
                            var enumerable = propertyValue is IEnumerable<object> ? (IEnumerable<object>)propertyValue : ((Array)propertyValue).Cast<object>();
                            if (shortFormat && enumerable.Count() > MaxShortFormatItems)
                                fieldValue = "{0}=[Count={1}]".FormatArgs(property.Name, enumerable.Count());
                            else
                                fieldValue = "{0}=[{1}]".FormatArgs(property.Name, enumerable.Select(item => (item != null) ? item.ToString() : "(null)").Join(", "));
                        }
                        else
                            fieldValue = "{0}={1}".FormatArgs(property.Name, propertyValue ?? "(null)");

                        return fieldValue;
                    }).Where(value => !value.IsNullOrEmpty()).Join(", "));
            }

            return result.ToString();
        }

        public static string DataContractToString<T>(this IEnumerable<T> data) where T : IDataContract
        {
            return data.DataContractToString(true);
        }

        public static string DataContractToString<T>(this IEnumerable<T> data, bool recursive) where T : IDataContract
        {
            return data.DataContractToString(recursive, false);
        }

        public static string DataContractToString<T>(this IEnumerable<T> data, bool recursive, bool shortFormat) where T : IDataContract
        {
            var result = new StringBuilder();
            // Beyond 10 items the count names T rather than the items' runtime types. Otherwise
            // each item is bracketed and concatenated with no separator, e.g. [a][b], and an empty
            // collection yields an empty string.
            if (shortFormat && data.Count() > MaxShortFormatItems)
                result.Append("[{0} - Count={1}]".FormatArgs(typeof(T).ToCleanGenericString(), data.Count()));
            else
                data.ForEach(item => result.Append("[{0}]".FormatArgs(item.DataContractToString(recursive, shortFormat))));
            return result.ToString();
        }
    }
}
