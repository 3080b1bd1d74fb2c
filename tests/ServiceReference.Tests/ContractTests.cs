/*
 * Checks the client's generated service contracts in three ways. Request and response types go
 * through a DataContractSerializer round trip, the wrapper's private CallServiceMethod is run by
 * reflection to test its retry and fallback rules, and the Matches and CalculateDate logic of the
 * condition and date types is checked directly. RoundTrip is the shared helper, and it serializes
 * against the static type T, so a subclass only comes back when the contract of T declares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

namespace ServiceReference.Tests
{
    public class ContractTests
    {
        /// <summary>
        /// One serializer writes the value to memory and reads it back. The stream position is
        /// reset to 0 because writing leaves it at the end, and reading from there would find no
        /// data.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void StampContentsArgAndGetTextPropertyValuesResponseRoundTrip()
        {
            var contentId = Guid.NewGuid();
            var selected = new[] { Guid.NewGuid(), Guid.NewGuid() };
            // Sent as the declared base type: the subclass must travel as a known type of AuthenticatedArg.
            AuthenticatedArg arg = new StampContentsArg
            {
                ClientInstanceId = Guid.NewGuid(),
                ContentIds = new[] { contentId },
                StampId = Guid.NewGuid(),
                HighPriority = true,
                TextFieldUserInput = new Dictionary<int, string> { { 0, "invoice" } },
                LongFieldUserInput = new Dictionary<int, long?> { { 1, 42 }, { 2, null } },
                DateTimeFieldUserInput = new Dictionary<int, DateTime> { { 3, new DateTime(2020, 5, 17) } },
                SelectionFieldUserInput = new Dictionary<int, Guid[]> { { 4, selected } },
            };
            // IsType requires the exact runtime type, so a StampContentsArg that came back as its
            // base type would fail here; the cast result is what the checks below read.
            var back = Assert.IsType<StampContentsArg>(RoundTrip(arg));
            Assert.Equal(arg.ClientInstanceId, back.ClientInstanceId);
            Assert.Equal(new[] { contentId }, back.ContentIds);
            Assert.True(back.HighPriority);
            Assert.Equal("invoice", back.TextFieldUserInput[0]);
            Assert.Equal(42, back.LongFieldUserInput[1]);
            // A null value inside the long? dictionary must survive as null, not turn into 0.
            Assert.Null(back.LongFieldUserInput[2]);
            Assert.Equal(new DateTime(2020, 5, 17), back.DateTimeFieldUserInput[3]);
            Assert.Equal(selected, back.SelectionFieldUserInput[4]);

            var propDefId = Guid.NewGuid();
            var response = RoundTrip(new GetTextPropertyValuesResponse
            {
                Result = GetTextPropertyValuesResult.ErrorGettingTextPropertyValues,
                TextValues = new Dictionary<Guid, string[]> { { propDefId, new[] { "a", "b" } } },
            });
            Assert.Equal(GetTextPropertyValuesResult.ErrorGettingTextPropertyValues, response.Result);
            Assert.Equal(new[] { "a", "b" }, response.TextValues[propDefId]);
        }

        [Fact]
        public void CallServiceMethodRetriesThreeTimesThenReturnsTheFallback()
        {
            // The true argument makes GetType throw when the wrapper type is not found, so the
            // test fails at this line rather than later with a null.
            var wrapper = typeof(GetTextPropertyValuesArg).Assembly.GetType("Torvivia.WindowsClient.TorviviaService", true);
            // CallServiceMethod is private and generic, so it is closed over the response and
            // argument types. It is invoked below with the service call, the method name, the
            // argument and the fallback.
            var call = wrapper.GetMethod("CallServiceMethod", BindingFlags.NonPublic | BindingFlags.Static)
                              .MakeGenericMethod(typeof(GetTextPropertyValuesResponse), typeof(GetTextPropertyValuesArg));
            var attempts = 0;
            bool? authenticationError = null;
            // Fails on every call and counts the calls, so the count shows how many attempts were
            // made.
            Func<GetTextPropertyValuesArg, GetTextPropertyValuesResponse> failing = a => { attempts++; throw new TimeoutException(); };
            Func<bool, GetTextPropertyValuesResponse> fallback = authError =>
            {
                authenticationError = authError;
                return new GetTextPropertyValuesResponse { Result = GetTextPropertyValuesResult.ErrorGettingTextPropertyValues };
            };
            var result = (GetTextPropertyValuesResponse)call.Invoke(null, new object[] { failing, "GetTextPropertyValues", new GetTextPropertyValuesArg(), fallback });
            Assert.Equal(3, attempts);
            // The fallback was called, with false, after the third timeout, and its response is
            // what CallServiceMethod returned.
            Assert.False(authenticationError);
            Assert.Equal(GetTextPropertyValuesResult.ErrorGettingTextPropertyValues, result.Result);

            attempts = 0;
            // The first call increments attempts to 1, which is below 2, so it throws. The second
            // call increments it to 2 and returns Successfully.
            Func<GetTextPropertyValuesArg, GetTextPropertyValuesResponse> secondTime = a =>
                ++attempts < 2 ? throw new TimeoutException() : new GetTextPropertyValuesResponse { Result = GetTextPropertyValuesResult.Successfully };
            result = (GetTextPropertyValuesResponse)call.Invoke(null, new object[] { secondTime, "GetTextPropertyValues", new GetTextPropertyValuesArg(), fallback });
            // After the success on the second attempt there is no third call, and the service's
            // response is returned.
            Assert.Equal(2, attempts);
            Assert.Equal(GetTextPropertyValuesResult.Successfully, result.Result);
        }

        [Fact]
        public void SelectionConditionsTestTheSelectionOfAContent()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            // All needs every selected id in the tested set, in any order and with extras allowed.
            // Any needs at least one of them. Equal needs the same ids, in any order, so the extra
            // c makes it fail.
            var all = new SelectionContainsAllIdsCondition { SelectedIds = new[] { a, b } };
            Assert.True(all.Matches(new[] { c, b, a }));
            Assert.False(all.Matches(new[] { a }));
            var any = new SelectionContainsAnyIdCondition { SelectedIds = new[] { a, b } };
            Assert.True(any.Matches(new[] { c, b }));
            Assert.False(any.Matches(new[] { c }));
            var equal = new SelectionEqualsCondition { SelectedIds = new[] { a, b } };
            Assert.True(equal.Matches(new[] { b, a }));
            Assert.False(equal.Matches(new[] { a, b, c }));
        }

        [Fact]
        public void UserMessageArrivesAsAnItemMessage()
        {
            var userId = Guid.NewGuid();
            var messages = RoundTrip(new GetMessagesResponse
            {
                Result = GetMessagesResult.Successfully,
                Messages = new TorviviaMessage[] { new UserMessage { TargetId = userId, ItemMessageType = GarleVia.ItemMessageType.UserMessage, Message = "hello" } },
            }).Messages;
            // Single requires exactly one message, IsAssignableFrom checks that it derives from
            // ItemMessage, and IsType requires that it is still a UserMessage.
            var message = Assert.IsType<UserMessage>(Assert.IsAssignableFrom<ItemMessage>(Assert.Single(messages)));
            Assert.Equal(userId, message.TargetId);
            Assert.Equal("hello", message.Message);
        }

        [Fact]
        public void DateRulesCountTicksAndMonths()
        {
            // The start is the 31st at 10 o'clock. Adding a month reaches the last day of the next
            // month, subtracting a day's worth of ticks gives the day before it, and BeginOfDay
            // drops the time. The asserted value fits this order of steps.
            var settings = new DynamicDateSettings
            {
                DateTimeValue = new DateTime(2020, 1, 31, 10, 0, 0),
                AddToDateTimeValueType = GarleVia.DateUnit.Month, AddToDateTimeValue = 1,
                SubtractFromDateTimeValueType = GarleVia.DateUnit.Ticks, SubtractFromDateTimeValue = TimeSpan.TicksPerDay,
                RoundDateTime = GarleVia.DateTimeRoundType.BeginOfDay,
            };
            Assert.Equal(new DateTime(2020, 2, 28), settings.CalculateDate(new DateTimeProperty[0]));
            // Both checks are relative to DateTime.Now. Twenty days back is within one month and
            // forty days back is beyond it, whatever the month's length.
            var pastMonth = new PastDateTimeCondition { Unit = GarleVia.DateUnit.Month, Span = 1 };
            Assert.True(pastMonth.Matches(DateTime.Now.AddDays(-20)));
            Assert.False(pastMonth.Matches(DateTime.Now.AddDays(-40)));
        }
    }
}
