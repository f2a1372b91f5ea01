/*
 * Checks LogObject and LogItem: nested items and attributes, exception detection across the item
 * tree, and the duration set on disposal. Also checks XML serialization and attribute ordering
 * after removal, replacement and construction.
 */
using System;
using System.Linq;
using LogComponentsV2;
using Xunit;

namespace Components.Tests.LogComponents
{
    public class LogObjectTests
    {
        [Fact]
        public void StructuredEntrySerializesItemsAndRecordsDuration()
        {
            LogItem item;
            using (var logObject = new LogObject("saved", "Order"))
            {
                logObject.AddAttribute("id", 7);
                item = logObject.AddItem("Step");
                item.AddAttribute("name", "load");
                // The exception sits on a grandchild, yet HasException on the root reports it.
                item.AddChildItem("Detail").AddException(new InvalidOperationException("boom"));
                Assert.True(logObject.HasException());
                Assert.Null(logObject.Duration);
                // Duration is set by Dispose; the using block then disposes a second time.
                logObject.Dispose();
                Assert.NotNull(logObject.Duration);
            }

            // The exception on Detail does not appear in the serialized XML.
            Assert.Equal("<Step name=\"load\"><Detail /></Step>", item.Serialize().OuterXml);
        }

        [Fact]
        public void AttributesKeepTheOrderTheyWereAddedInAfterARemoval()
        {
            var item = new LogItem("Item");
            item.AddAttribute("a", 1);
            item.AddAttribute("b", 2);
            item.AddAttribute("c", 3);
            item.RemoveAttribute("a");
            item.RemoveAttribute("b");
            item.AddAttribute("d", 4);
            Assert.Equal(new[] { "c", "d" }, item.Attributes.Keys.ToArray());

            // In the serialized output c now follows d, and null renders as an empty value.
            item.SetAttribute("c", null);
            Assert.Equal("<Item d=\"4\" c=\"\" />", item.Serialize().OuterXml);
            // AddAttribute rejects a key that is already present.
            Assert.Throws<InvalidOperationException>(() => item.AddAttribute("c", 5));
        }

        [Fact]
        public void AttributesGivenToTheConstructorKeepTheSourceOrder()
        {
            var names = new[] { "zeta", "alpha", "mike", "bravo", "yankee", "charlie", "xray" };
            // The unsorted names show that source order is kept rather than sorted.
            var logObject = new LogObject("m", "e", names.ToDictionary(name => name, name => (object)name));
            Assert.Equal(names, logObject.Attributes.Keys.ToArray());
        }

        [Fact]
        public void ItemNamesMustNotBeEmpty()
        {
            // The two methods reject an empty name with different exception types.
            Assert.Throws<ArgumentNullException>(() => new LogObject().AddItem(""));
            Assert.Throws<ArgumentException>(() => new LogItem("Item").AddChildItem(""));
            Assert.False(new LogObject().HasException());
        }
    }
}
