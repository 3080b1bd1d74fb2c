/*
 * Named char constants for the ASCII control codes, the printable ASCII characters from space to
 * tilde, and a few Unicode separators and symbols. Each control code from 1 to 26 has two names, a
 * descriptive one and a Ctrl-letter alias with the same value. Because all members are const,
 * every use is replaced by its value at compile time, so a changed value reaches another assembly
 * only after that assembly is recompiled.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// Static, so it cannot be instantiated; because the members are const, they can serve as
	/// switch case labels and attribute arguments, which static readonly fields cannot.
	/// </summary>
	[PublicAPI]
	public static class Character {
        /// <summary>
        /// Code 0; the Ctrl aliases start at CtrlA, so this value has only the one name.
        /// </summary>
        [PublicAPI]
        public const char Null='\0';
        /// <summary>
        /// Written as four-digit \x escapes; C# reads up to four hex digits after \x, so keeping
        /// all four stops a following hex letter from joining the code if such a literal is copied
        /// into a string.
        /// </summary>
        [PublicAPI]
        public const char StartOfHeader='\x0001';
        /// <summary>
        /// Each Ctrl-letter alias holds the letter's code minus 64: 'A' is 65, so CtrlA is 1, the
        /// same value as StartOfHeader. Because paired names are equal constants, one switch cannot
        /// use both as case labels, since duplicate case values do not compile.
        /// </summary>
        [PublicAPI]
        public const char CtrlA='\x0001';
        [PublicAPI]
        public const char StartOfText='\x0002';
        [PublicAPI]
        public const char CtrlB='\x0002';
        [PublicAPI]
        public const char EndOfText='\x0003';
        [PublicAPI]
        public const char CtrlC='\x0003';
        [PublicAPI]
        public const char EndOfTransmission='\x0004';
        [PublicAPI]
        public const char CtrlD='\x0004';
        [PublicAPI]
        public const char Enquiry='\x0005';
        [PublicAPI]
        public const char CtrlE='\x0005';
        [PublicAPI]
        public const char Acknowledgement='\x0006';
        [PublicAPI]
        public const char CtrlF='\x0006';
        /// <summary>
        /// C# has named escapes for codes 7 to 13: '\a' is 7, matching 'G' (71) minus 64 for CtrlG.
        /// </summary>
        [PublicAPI]
        public const char Bell='\a';
        [PublicAPI]
        public const char CtrlG='\a';
        /// <summary>
        /// '\b' is 8 inside a char or string literal; in a regular expression pattern, \b means a
        /// word boundary instead.
        /// </summary>
        [PublicAPI]
        public const char Backspace='\b';
        [PublicAPI]
        public const char CtrlH='\b';
        [PublicAPI]
        public const char HorizontalTab='\t';
        [PublicAPI]
        public const char CtrlI='\t';
        /// <summary>
        /// '\n' is 10 and '\r' further down is 13; a Windows line end is the two-char sequence 13
        /// then 10, so code that scans single chars meets it as two separate constants.
        /// </summary>
        [PublicAPI]
        public const char LineFeed='\n';
        [PublicAPI]
        public const char CtrlJ='\n';
        [PublicAPI]
        public const char VerticalTab='\v';
        [PublicAPI]
        public const char CtrlK='\v';
        [PublicAPI]
        public const char FormFeed='\f';
        [PublicAPI]
        public const char CtrlL='\f';
        /// <summary>
        /// This name and CtrlM are both 13, which is 'M' (77) minus 64.
        /// </summary>
        [PublicAPI]
        public const char CariageReturn='\r';
        [PublicAPI]
        public const char CtrlM='\r';
        /// <summary>
        /// C# has no short escape for 14 and 15, so these and the later control codes use \x
        /// escapes again.
        /// </summary>
        [PublicAPI]
        public const char ShiftOut='\x000E';
        [PublicAPI]
        public const char CtrlN='\x000E';
        [PublicAPI]
        public const char ShiftIn='\x000F';
        [PublicAPI]
        public const char CtrlO='\x000F';
        [PublicAPI]
        public const char DataLinkEscape='\x0010';
        [PublicAPI]
        public const char CtrlP='\x0010';
        [PublicAPI]
        public const char DeviceControl1='\x0011';
        [PublicAPI]
        public const char CtrlQ='\x0011';
        [PublicAPI]
        public const char DeviceControl2='\x0012';
        [PublicAPI]
        public const char CtrlR='\x0012';
        [PublicAPI]
        public const char DeviceControl3='\x0013';
        [PublicAPI]
        public const char CtrlS='\x0013';
        [PublicAPI]
        public const char DeviceControl4='\x0014';
        [PublicAPI]
        public const char CtrlT='\x0014';
        [PublicAPI]
        public const char NegativeAcknowledge='\x0015';
        [PublicAPI]
        public const char CtrlU='\x0015';
        [PublicAPI]
        public const char SynchronousIdle='\x0016';
        [PublicAPI]
        public const char CtrlV='\x0016';
        [PublicAPI]
        public const char EndOfTransmissionBlock='\x0017';
        [PublicAPI]
        public const char CtrlW='\x0017';
        [PublicAPI]
        public const char Cancel='\x0018';
        [PublicAPI]
        public const char CtrlX='\x0018';
        [PublicAPI]
        public const char EndOfMedium='\x0019';
        [PublicAPI]
        public const char CtrlY='\x0019';
        [PublicAPI]
        public const char Substitute='\x001A';
        [PublicAPI]
        public const char CtrlZ='\x001A';
        /// <summary>
        /// Escape is 27; the Ctrl aliases stop at CtrlZ (26), so each code from here to 31 has a
        /// single name.
        /// </summary>
        [PublicAPI]
        public const char Escape='\x001B';
        /// <summary>
        /// Codes 28 to 31; like every code from 0 to 31 in this class, char.IsControl returns true
        /// for them.
        /// </summary>
        [PublicAPI]
        public const char FileSeparator='\x001C';
        [PublicAPI]
        public const char GroupSeparator='\x001D';
        [PublicAPI]
        public const char RecordSeparator='\x001E';
        [PublicAPI]
        public const char UnitSeparator='\x001F';
        /// <summary>
        /// Printable ASCII starts here at 32 and runs in code order up to Tilde (126); the names
        /// describe the glyph, so Number is '#'.
        /// </summary>
        [PublicAPI]
        public const char Space=' ';
        [PublicAPI]
        public const char ExclamationPoint='!';
        /// <summary>
        /// A double quote needs no escape inside a char literal, while SingleQuote below does.
        /// </summary>
        [PublicAPI]
        public const char DoubleQuotes='"';
        [PublicAPI]
        public const char Number='#';
        [PublicAPI]
        public const char Dollar='$';
        [PublicAPI]
        public const char Percent='%';
        [PublicAPI]
        public const char Ampersand='&';
        [PublicAPI]
        public const char SingleQuote='\'';
        [PublicAPI]
        public const char OpeningParenthesis='(';
        [PublicAPI]
        public const char ClosingParenthesis=')';
        [PublicAPI]
        public const char Asterisk='*';
        [PublicAPI]
        public const char Plus='+';
        [PublicAPI]
        public const char Comma=',';
        [PublicAPI]
        public const char Minus='-';
        [PublicAPI]
        public const char Period='.';
        [PublicAPI]
        public const char Slash='/';
        /// <summary>
        /// Digits run 48 to 57 in order, so subtracting Zero gives the numeric value: Seven - Zero
        /// is 55 - 48 = 7.
        /// </summary>
        [PublicAPI]
        public const char Zero='0';
        [PublicAPI]
        public const char One='1';
        [PublicAPI]
        public const char Two='2';
        [PublicAPI]
        public const char Three='3';
        [PublicAPI]
        public const char Four='4';
        [PublicAPI]
        public const char Five='5';
        [PublicAPI]
        public const char Six='6';
        [PublicAPI]
        public const char Seven='7';
        [PublicAPI]
        public const char Eight='8';
        [PublicAPI]
        public const char Nine='9';
        [PublicAPI]
        public const char Colon=':';
        [PublicAPI]
        public const char Semicolon=';';
        [PublicAPI]
        public const char LessThan='<';
        [PublicAPI]
        public const char Equal='=';
        [PublicAPI]
        public const char GreaterThan='>';
        [PublicAPI]
        public const char QuestionMark='?';
        [PublicAPI]
        public const char At='@';
        /// <summary>
        /// Uppercase letters run from 65 to 90. The lowercase set further down uses the same
        /// letters as names, and C# keeps the two sets apart because identifiers are
        /// case-sensitive.
        /// </summary>
        [PublicAPI]
        public const char A='A';
        [PublicAPI]
        public const char B='B';
        [PublicAPI]
        public const char C='C';
        [PublicAPI]
        public const char D='D';
        [PublicAPI]
        public const char E='E';
        [PublicAPI]
        public const char F='F';
        [PublicAPI]
        public const char G='G';
        [PublicAPI]
        public const char H='H';
        [PublicAPI]
        public const char I='I';
        [PublicAPI]
        public const char J='J';
        [PublicAPI]
        public const char K='K';
        [PublicAPI]
        public const char L='L';
        [PublicAPI]
        public const char M='M';
        [PublicAPI]
        public const char N='N';
        [PublicAPI]
        public const char O='O';
        [PublicAPI]
        public const char P='P';
        [PublicAPI]
        public const char Q='Q';
        [PublicAPI]
        public const char R='R';
        [PublicAPI]
        public const char S='S';
        [PublicAPI]
        public const char T='T';
        [PublicAPI]
        public const char U='U';
        [PublicAPI]
        public const char V='V';
        [PublicAPI]
        public const char W='W';
        [PublicAPI]
        public const char X='X';
        [PublicAPI]
        public const char Y='Y';
        [PublicAPI]
        public const char Z='Z';
        [PublicAPI]
        public const char OpeningBracket='[';
        /// <summary>
        /// The escape '\\' is needed to form the single character 92.
        /// </summary>
        [PublicAPI]
        public const char Backslash='\\';
        [PublicAPI]
        public const char ClosingBracket=']';
        [PublicAPI]
        public const char Caret='^';
        [PublicAPI]
        public const char Underscore='_';
        [PublicAPI]
        public const char GraveAccent='`';
        /// <summary>
        /// Lowercase letters run from 97 to 122, each 32 above its uppercase constant: a - A = 97 -
        /// 65 = 32.
        /// </summary>
        [PublicAPI]
        public const char a='a';
        [PublicAPI]
        public const char b='b';
        [PublicAPI]
        public const char c='c';
        [PublicAPI]
        public const char d='d';
        [PublicAPI]
        public const char e='e';
        [PublicAPI]
        public const char f='f';
        [PublicAPI]
        public const char g='g';
        [PublicAPI]
        public const char h='h';
        [PublicAPI]
        public const char i='i';
        [PublicAPI]
        public const char j='j';
        [PublicAPI]
        public const char k='k';
        [PublicAPI]
        public const char l='l';
        [PublicAPI]
        public const char m='m';
        [PublicAPI]
        public const char n='n';
        [PublicAPI]
        public const char o='o';
        [PublicAPI]
        public const char p='p';
        [PublicAPI]
        public const char q='q';
        [PublicAPI]
        public const char r='r';
        [PublicAPI]
        public const char s='s';
        [PublicAPI]
        public const char t='t';
        [PublicAPI]
        public const char u='u';
        [PublicAPI]
        public const char v='v';
        [PublicAPI]
        public const char w='w';
        [PublicAPI]
        public const char x='x';
        [PublicAPI]
        public const char y='y';
        [PublicAPI]
        public const char z='z';
        [PublicAPI]
        public const char OpeningBrace='{';
        [PublicAPI]
        public const char VerticalBar='|';
        [PublicAPI]
        public const char ClosingBrace='}';
        [PublicAPI]
        public const char Tilde='~';
        /// <summary>
        /// Values from here lie above 127, outside ASCII. NoBreakSpace is U+00A0, a different char
        /// from Space, so an equality test against Space does not match it.
        /// </summary>
        [PublicAPI]
        public const char NoBreakSpace='\x00A0';
        /// <summary>
        /// U+0085 is a C1 control code that Unicode treats as a line break; it uses the same
        /// four-digit \x form as the codes above.
        /// </summary>
        [PublicAPI]
        public const char NextLine='\x0085';
        [PublicAPI]
        public const char LineSeparator='\u2028';
        [PublicAPI]
        public const char ParagraphSeparator='\u2029';
        /// <summary>
        /// The replacement character U+FFFD and the ellipsis are typed as literal characters, so
        /// the source file must stay in an encoding that holds them; saving it in a single-byte
        /// code page would change these two values.
        /// </summary>
        [PublicAPI]
        public const char ReplacementCharacter='�';
        [PublicAPI]
        public const char HorizontalEllipsis='…';
	}
}
