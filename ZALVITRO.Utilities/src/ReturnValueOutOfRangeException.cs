/*
 * Exception that records an allowed range and the value that fell outside it. Message is rebuilt
 * on every read by a delegate, which defaults to BuildDefaultMessage and can be replaced with
 * SetMessageBuilder.
 */
using System;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
    public class ReturnValueOutOfRangeException<T>:Exception where T:IComparable,IFormattable,IComparable<T>,IEquatable<T> {
        public delegate string MessageBuilder(ReturnValueOutOfRangeException<T> exception);
        public readonly T MinValue;
        public readonly T MaxValue;
        public readonly T Value;
        MessageBuilder _mesaageBuilder=BuildDefaultMessage;
        public ReturnValueOutOfRangeException(T minValue,T maxValue,T value) {
            MinValue=minValue;
            MaxValue=maxValue;
            Value=value;
        }
		public ReturnValueOutOfRangeException(T minValue,T maxValue,T value,string message):base(message) {
            MinValue=minValue;
            MaxValue=maxValue;
            Value=value;
        }
        public override string Message {
            get { return _mesaageBuilder(this); }
        }
        /// <summary>
        /// Gets base Exception.Message
        /// </summary>
        public string BaseMessage {
            get { return base.Message; }
        }
        /// <summary>
        /// A replacement builder should read BaseMessage, not Message, because Message calls the
        /// builder and would recurse without end.
        /// </summary>
        public void SetMessageBuilder([NotNull] MessageBuilder messageBuilder) {
            if(messageBuilder==null) {
                throw new ArgumentNullException("messageBuilder");
            }
            _mesaageBuilder=messageBuilder;
        }
        /// <summary>
        /// With the message "Read failed", Value 5, MinValue 0 and MaxValue 3, the result is "Read
        /// failed", a newline, then "Value is 5 but should be 0 &lt;= value &lt;= 3". With the
        /// constructor that takes no message, the framework's default exception text fills the
        /// first line.
        /// </summary>
        static string BuildDefaultMessage(ReturnValueOutOfRangeException<T> exception) {
            string message=exception.BaseMessage;
            if(!string.IsNullOrEmpty(message)) {
                message+=Environment.NewLine;
            }
            return message+"Value is "+
                exception.Value+" but should be "+exception.MinValue+" <= value <= "+exception.MaxValue;
        }
    }
}
