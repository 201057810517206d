/*
 * Checks the IDataContract extensions. DataContractToString writes the type's full name, two
 * spaces, a double dash and then the DataMember name=value pairs, with null shown as "(null)". Its
 * recursive flag decides whether nested contracts are printed, and its short form collapses lists
 * longer than ten items into a count. CloneDataMembers copies the same members the string prints.
 * Leaf and Holder are the fixtures, with one member of every kind the formatter treats
 * differently.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DryCleanApp.Service;
using FENLEVIA.Common.WCF;
using Xunit;

namespace DryCleanApp.Tests
{
    public class ExtDataContractTests
    {
        [DataContract]
        public class Leaf : IDataContract
        {
            [DataMember]
            public int V { get; set; }
        }

        [DataContract]
        public class Holder : IDataContract
        {
            [DataMember]
            public List<string> Tags { get; set; }
            [DataMember]
            public Leaf Inner { get; set; }
            [DataMember]
            public Leaf[] Items { get; set; }
            /// <summary>
            /// A DataMember that DataContractToString leaves out, and that CloneDataMembers does
            /// not copy either.
            /// </summary>
            [DataMember, DataContractStringIgnore]
            public string Secret { get; set; }
            /// <summary>
            /// Has no DataMember, so it is never printed or copied.
            /// </summary>
            public string NotMember { get; set; }
        }

        /// <summary>
        /// Nested classes get '+' between the outer and inner names in their full type names.
        /// </summary>
        private const string Type = "DryCleanApp.Tests.ExtDataContractTests+";

        private static Holder NewHolder(int count)
        {
            var items = Enumerable.Range(0, count);
            // For count 2 this gives Tags t0 and t1, Items with V 0 and 1, and Inner with V 9.
            return new Holder { Tags = items.Select(i => "t" + i).ToList(), Inner = new Leaf { V = 9 }, Items = items.Select(i => new Leaf { V = i }).ToArray(), Secret = "s", NotMember = "m" };
        }

        [Fact]
        public void RequestToStringListsDataMembers()
        {
            var request = new NotificationRequest { LaundryID = "L1", Subject = "S", Flag = MELVAVEL.Utils.NotificationFlag.Promotions, Token = "T" };

            Assert.Equal("DryCleanApp.Service.NotificationRequest  --  LaundryID=L1, Subject=S, Body=(null), Flag=Promotions, Endpoint=(null), Username=(null), Password=(null), Token=T", request.ToString());
        }

        [Theory]
        [InlineData(true, "Tags=[t0, t1], Inner=[" + Type + "Leaf  --  V=9], Items=[" + Type + "Leaf  --  V=0][" + Type + "Leaf  --  V=1]")]
        [InlineData(false, "Tags=[t0, t1]")]
        public void RecursiveControlsNestedContracts(bool recursive, string members)
        {
            // Without recursion, Inner and Items are left out entirely, while the string list Tags
            // is still printed.
            Assert.Equal(Type + "Holder  --  " + members, NewHolder(2).DataContractToString(recursive));
        }

        [Theory]
        [InlineData(10, "Tags=[t0, t1, t2, t3, t4, t5, t6, t7, t8, t9]", "[" + Type + "Leaf  --  V=0]")]
        [InlineData(11, "Tags=[Count=11]", "[Leaf - Count=11]")]
        public void ShortFormatCountsListsPastTenItems(int count, string members, string items)
        {
            var holder = NewHolder(count);

            Assert.Equal(Type + "Holder  --  " + members, holder.DataContractToString(false, true));
            Assert.StartsWith(items, holder.Items.DataContractToString(true, true));
        }

        [Fact]
        public void CloneCopiesOnlyPrintedDataMembers()
        {
            var source = NewHolder(1);
            var copy = new Holder();

            source.CloneDataMembers(copy);

            // The clone is shallow: the copy holds the same list and Leaf references.
            Assert.Same(source.Tags, copy.Tags);
            Assert.Same(source.Inner, copy.Inner);
            Assert.Null(copy.Secret);
            Assert.Null(copy.NotMember);
        }
    }
}
