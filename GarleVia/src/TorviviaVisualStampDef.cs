/*
 * Defines a visual stamp: border width and color, background color, a position stored as two
 * bytes, and a list of one- or two-column text rows, all serializable by data contract. The Image
 * property measures every row on a scratch surface, then draws background, border and rows into a
 * bitmap of that size and caches the result. Position is set through a 5-column by 7-row grid
 * whose cells map to byte coordinates and back. Cloning with an id map copies the rows and
 * rewrites each row's StampId and the field macros in its texts through the map, and it throws
 * when an id has no entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JetBrains.ReSharper.Annotations;
using System.Runtime.Serialization;
using ZALVITRO.Utilities;

namespace GarleVia
{
    [DataContract]
    public class TorviviaVisualStampDef
        : ICloneable
          , IEquatable<TorviviaVisualStampDef>
    {
        /// <summary>
        /// Grid size used to map positioning columns and rows onto the 0–255 range of the X and Y
        /// bytes.
        /// </summary>
        public const int VisualStampPositioningColumnsCount = 5;
        public const int VisualStampPositioningRowsCount = 7;

        [DataMember(IsRequired = true)]
        public byte BorderWidth;
        [DataMember(IsRequired = true)]
        public ColorValue BorderColor;
        [DataMember(IsRequired = true)]
        public ColorValue BackColor;

        [DataMember(IsRequired = true)]
        public byte X;
        [DataMember(IsRequired = true)]
        public byte Y;

        [DataMember(IsRequired = true)] public TorviviaVisualStampRowDef[] VisualStampRowDefs;

        /// <summary>
        /// Makes a shallow copy, then swaps in a new row array whose rows are cloned through the id
        /// map; the cached image reference is carried over unchanged.
        /// </summary>
        [UsedImplicitly, NotNull]
        public TorviviaVisualStampDef Clone([NotNull] Dictionary<Guid, Guid> idMapping)
        {
            var clone = (TorviviaVisualStampDef) MemberwiseClone();
            clone.VisualStampRowDefs = VisualStampRowDefs.Clone(idMapping);
            return clone;
        }

        /// <summary>
        /// Built on the first read of Image and kept from then on; nothing in this class clears it,
        /// so later edits to rows or colors do not change the returned image.
        /// </summary>
        private Image _image;

        public Image Image
        {
            get
            {
                if (_image != null)
                {
                    return _image;
                }

                // Height starts at 10 pixels of spacing per row, so 3 rows start at 30. Width
                // tracks the widest row, while width1 and width2 track the widest first and second
                // columns plus 5 each.
                float width = 0f, width1 = 0f, width2 = 0f, height = VisualStampRowDefs.Length * 10;

                // The 1x1 bitmap only supplies a Graphics for measuring, using the same text
                // rendering hint as the drawing pass so the measured sizes match what is drawn.
                using (Image image = new Bitmap(1, 1))
                using (Graphics graph = Graphics.FromImage(image))
                {
                    graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    foreach (TorviviaVisualStampRowDef rowDef in VisualStampRowDefs)
                    {
                        TorviviaVisualStampSingleColumnRowDef singleColumnRowDef;
                        TorviviaVisualStampDoubleColumnRowDef doubleColumnRowDef;
                        if ((singleColumnRowDef = rowDef as TorviviaVisualStampSingleColumnRowDef) != null)
                        {
                            SizeF textSize = graph.MeasureString(singleColumnRowDef.FinalText,
                                singleColumnRowDef.Font.ToFont());
                            width = Math.Max(width, textSize.Width);
                            height += textSize.Height;
                        }
                        else if ((doubleColumnRowDef = rowDef as TorviviaVisualStampDoubleColumnRowDef) != null)
                        {
                            SizeF column1size = graph.MeasureString(doubleColumnRowDef.FinalText,
                                doubleColumnRowDef.Font.ToFont());
                            SizeF column2size = graph.MeasureString(doubleColumnRowDef.FinalText2,
                                doubleColumnRowDef.Font2.ToFont());
                            // A double row is as wide as its two texts plus 10, or as the widest
                            // first column plus the widest second column, whichever is larger. For
                            // example, texts 40 and 60 wide give width1 45, width2 65, and a width
                            // of max(110, 110).
                            width1 = Math.Max(width1, column1size.Width + 5);
                            width2 = Math.Max(width2, column2size.Width + 5);
                            width = Math.Max(width, Math.Max(column1size.Width + 10 + column2size.Width, width1 + width2));
                            height += Math.Max(column1size.Height, column2size.Height);
                        }
                        else
                        {
                            // Any other row subclass stops rendering with NotSupportedException.
                            throw new NotSupportedException("Not supported TorviviaVisualStampRowDef: " +
                                                            rowDef.GetType().Name);
                        }
                    }
                }

                // Adds 10 for side margins. borderSpace is the left inset for first-column text,
                // and width1 becomes the x where second columns start; for example, border 2 and
                // width1 45 give borderSpace 12 and a second column at 57.
                width += 10;
                int borderSpace = 10 + BorderWidth;
                width1 += borderSpace;

                // The border width is added on each side; for example, a measured 110 x 90 with
                // border 2 becomes (110 + 10 + 4) x (90 + 4) = 124 x 94.
                using (var bitmap = new Bitmap(Convert.ToInt32(width) + 2 * BorderWidth, Convert.ToInt32(height) + 2 * BorderWidth))
                using (Graphics graph = Graphics.FromImage(bitmap))
                {
                    graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    using (var brush = new SolidBrush(BackColor.ToColor(true)))
                        graph.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);

                    if (BorderWidth > 0)
                        using (Pen pen = new Pen(BorderColor.ToColor(true), BorderWidth))
                            graph.DrawRectangle(pen, BorderWidth / 2, BorderWidth / 2, bitmap.Width - BorderWidth, bitmap.Height - BorderWidth);

                    // h is the top of the next row and starts just below the border; each row
                    // moves it down by the row's text height plus 10.
                    int h = BorderWidth;
                    foreach (TorviviaVisualStampRowDef rowDef in VisualStampRowDefs)
                    {
                        TorviviaVisualStampSingleColumnRowDef singleColumnRowDef;
                        TorviviaVisualStampDoubleColumnRowDef doubleColumnRowDef;
                        if ((singleColumnRowDef = rowDef as TorviviaVisualStampSingleColumnRowDef) != null)
                        {
                            Font font = singleColumnRowDef.Font.ToFont();
                            SizeF textSize = graph.MeasureString(singleColumnRowDef.FinalText, font);
                            using (SolidBrush brush = new SolidBrush(rowDef.Color.ToColor(true)))
                                graph.DrawString(rowDef.FinalText, font, brush,
                                    Convert.ToInt32(bitmap.Width/2) - textSize.Width/2f, h);
                            h += Convert.ToInt32(textSize.Height) + 10;
                        }
                        else if ((doubleColumnRowDef = rowDef as TorviviaVisualStampDoubleColumnRowDef) != null)
                        {
                            Font column1font = doubleColumnRowDef.Font.ToFont();
                            Font column2font = doubleColumnRowDef.Font2.ToFont();
                            SizeF column1size = graph.MeasureString(doubleColumnRowDef.FinalText, column1font);
                            SizeF column2size = graph.MeasureString(doubleColumnRowDef.FinalText2, column2font);
                            using (SolidBrush brush = new SolidBrush(doubleColumnRowDef.Color.ToColor(true)))
                                graph.DrawString(doubleColumnRowDef.FinalText, column1font, brush, borderSpace, h);
                            using (SolidBrush brush = new SolidBrush(doubleColumnRowDef.Color2.ToColor(true)))
                                graph.DrawString(doubleColumnRowDef.FinalText2, column2font, brush, width1, h);
                            h += Convert.ToInt32(Math.Max(column1size.Height, column2size.Height)) + 10;
                        }
                    }
                    // The drawn bitmap is disposed when the using block ends, so the PNG-format
                    // copy is what gets cached and returned.
                    return _image = bitmap.Copy(System.Drawing.Imaging.ImageFormat.Png, 64 * 1024, 2, 20);
                }
            }
        }

        /// <summary>
        /// Maps a grid column to the middle of its band in 0–255 as (256 * column + 128) / 5, so
        /// column 0 gives 25 and column 4 gives 230; a column outside 0–4 throws.
        /// </summary>
        private static byte ConvertVisualStampPositioningColumnToX(int column)
        {
            if (column < 0 || column >= VisualStampPositioningColumnsCount)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            return (byte)((256 * column + 128) / VisualStampPositioningColumnsCount);
        }

        /// <summary>
        /// Same mapping over 7 rows: row 0 gives 128 / 7 = 18 and row 6 gives 1664 / 7 = 237; a row
        /// outside 0–6 throws.
        /// </summary>
        private static byte ConvertVisualStampPositioningRowToY(int row)
        {
            if (row < 0 || row >= VisualStampPositioningRowsCount)
            {
                throw new ArgumentOutOfRangeException("row");
            }

            return (byte)((256 * row + 128) / VisualStampPositioningRowsCount);
        }

        /// <summary>
        /// Inverse mapping by floor(x * 5 / 256). Every byte lands in 0–4 (255 gives 4), and X =
        /// 230 gives 1150 / 256 = 4, so a column survives the round trip.
        /// </summary>
        private static int ConvertVisualStampPositioningXToColumn(byte x)
        {
            return (x * TorviviaVisualStampDef.VisualStampPositioningColumnsCount)/256;
        }

        /// <summary>
        /// Floor(y * 7 / 256) keeps every byte in 0–6; for example, 237 gives 1659 / 256 = 6.
        /// </summary>
        private static int ConvertVisualStampPositioningYToRow(byte y)
        {
            return (y * TorviviaVisualStampDef.VisualStampPositioningRowsCount)/256;
        }

        /// <summary>
        /// Picks a random opaque color for the border and uses the same color at alpha 63 for the
        /// background, with border width 2, in the top-left grid cell.
        /// </summary>
        public static TorviviaVisualStampDef Random(TorviviaVisualStampRowDef[] stampRowDefs)
        {
            var rand = new System.Random();
            var color = System.Drawing.Color.FromArgb(rand.Next(256), rand.Next(256), rand.Next(256));
            return new TorviviaVisualStampDef
            {
                BorderWidth = 2,
                BorderColor = color.ToColorValue(),
                BackColor = color.ToColorValue(63),
                VisualStampRowDefs = stampRowDefs,
                VisualStampPositioningColumn = 0,
                VisualStampPositioningRow = 0
            };
        }

        [OnDeserialized]
        // ReSharper disable once UnusedMember.Local
// ReSharper disable UnusedParameter.Local
        private void OnDeserialized(StreamingContext context)
// ReSharper restore UnusedParameter.Local
        {
            VisualStampPositioningColumn = VisualStampPositioningColumn;
            VisualStampPositioningRow = VisualStampPositioningRow;
        }

        public int VisualStampPositioningColumn
        {
            get { return ConvertVisualStampPositioningXToColumn(X); }
            set { X = ConvertVisualStampPositioningColumnToX(value); }
        }

        public int VisualStampPositioningRow
        {
            get { return ConvertVisualStampPositioningYToRow(Y); }
            set { Y = ConvertVisualStampPositioningRowToY(value); }
        }

        /// <summary>
        /// Plain shallow copy: unlike the id-mapping Clone, the row array and the cached image stay
        /// shared with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Compares the raw X and Y bytes rather than grid cells, and leaves out the cached image.
        /// </summary>
        public bool Equals(TorviviaVisualStampDef other)
        {
            return
                other != null &&
                this.BackColor == other.BackColor &&
                this.BorderColor == other.BorderColor &&
                this.BorderWidth == other.BorderWidth &&
                this.X == other.X &&
                this.Y == other.Y &&
                CollectionExtensions.EqRefListEquals<TorviviaVisualStampRowDef>(this.VisualStampRowDefs, other.VisualStampRowDefs);
        }
    }

    /// <summary>
    /// Base class for stamp rows. The KnownType attributes let the serializer read and write both
    /// subclasses wherever the base type is declared, such as in the stamp's row array.
    /// </summary>
    [DataContract]
    [KnownType(typeof(TorviviaVisualStampSingleColumnRowDef))]
    [KnownType(typeof(TorviviaVisualStampDoubleColumnRowDef))]
    public abstract class TorviviaVisualStampRowDef : IEquatable<TorviviaVisualStampRowDef>
    {
        /// <summary>
        /// Font descriptions that the subclasses' Default factories assign to their Font fields.
        /// </summary>
        protected const string DefaultFontString = "Arial, 14.25pt";
        protected const string LargerFontString = "Arial, 18pt";

        [DataMember(IsRequired = true)]
        public System.Guid StampId;

        [DataMember(IsRequired = true)]
        public string Font; // size is value specification in familiar points, and not in ems
        [DataMember(IsRequired = true)]
        public ColorValue Color;

        [DataMember(IsRequired = true)]
        public string Text;
        /// <summary>
        /// Not a data member, so it is not serialized; Image draws FinalText, not Text, so it must
        /// be filled in before Image is first read.
        /// </summary>
        public string FinalText;

        [UsedImplicitly]
        public abstract object Clone();

        public abstract VisualStampRowType RowType { get; }

        [ContractAnnotation("null=>halt; =>notnull")]
        public virtual TorviviaVisualStampRowDef Clone([NotNull] Dictionary<Guid, Guid> idMapping)
        {
            var clone = (TorviviaVisualStampRowDef) MemberwiseClone();
            Guid newStampId;
            if (!idMapping.TryGetValue(this.StampId, out newStampId))
                throw new NotMappableStampIdException(this.StampId);
            clone.StampId = newStampId;
            clone.Text = clone.Text.CloneRowDefText(idMapping);
            return clone;
        }

        /// <summary>
        /// StampId and FinalText are not compared. RowType keeps a single row from equaling a
        /// double row with the same first column.
        /// </summary>
        public bool Equals(TorviviaVisualStampRowDef other)
        {
            return
                other != null &&
                this.Color == other.Color &&
                this.Font == other.Font &&
                this.RowType == other.RowType &&
                this.Text == other.Text &&
                SecondColumnsEqual(this as TorviviaVisualStampDoubleColumnRowDef, other as TorviviaVisualStampDoubleColumnRowDef);
        }

        /// <summary>
        /// Returns true when either side is not a double row, which leaves separating mixed pairs
        /// to the RowType check in Equals.
        /// </summary>
        private static bool SecondColumnsEqual(TorviviaVisualStampDoubleColumnRowDef a, TorviviaVisualStampDoubleColumnRowDef b)
        {
            return (object)a == null || (object)b == null ||
                   (a.Color2 == b.Color2 && a.Font2 == b.Font2 && a.Text2 == b.Text2);
        }
    }

    public static class TorviviaVisualStampRowDefExtensions
    {
        [ContractAnnotation("rowDefs:null=>null; rowDefs:notnull=>notnull")]
        public static TorviviaVisualStampRowDef[] Clone([CanBeNull] this TorviviaVisualStampRowDef[] rowDefs,
            [NotNull] Dictionary<Guid, Guid> idMapping)
        {
            // Null or empty arrays come back as they are; otherwise each row is cloned through the
            // map into a new array of the same length.
            return !rowDefs.IsNullOrEmpty() ? Array.ConvertAll(rowDefs, rd => rd.Clone(idMapping)) : rowDefs;
        }

        [ContractAnnotation("rowDefText:null=>null; rowDefText:notnull=>notnull")]
        public static string CloneRowDefText([CanBeNull] this string rowDefText,
            [NotNull] Dictionary<Guid, Guid> idMapping)
        {
            var placeholder = '#';
            // Null text, text shorter than 34 characters, and text without '#' are returned
            // unchanged without being parsed.
            if (rowDefText == null || rowDefText.Length < 34 || !rowDefText.Contains(placeholder))
                return rowDefText;

            var clone = new System.Text.StringBuilder(rowDefText.Length);

            // Static pieces are copied as they are. Each field macro is rebuilt around the id
            // mapped from its old id, and an unmapped id throws NotMappableFieldIdException. Any
            // other macro type throws.
            foreach (var rowDefMakro in NorvaRel.TorviviaStringTool.SplitVisualStampRowMakros(rowDefText))
            {
                switch(rowDefMakro.MakroType)
                {
                    case NorvaRel.VisualStampRowMakro.Type.StaticValue:
                        clone.Append(rowDefMakro.String);
                        break;

                    case NorvaRel.VisualStampRowMakro.Type.PropDefId:
                        Guid newFieldId;
                        if (!idMapping.TryGetValue(rowDefMakro.Id, out newFieldId))
                            throw new NotMappableFieldIdException(rowDefMakro.Id);
                        clone.Append(NorvaRel.TorviviaStringTool.ToMakro(newFieldId));
                        break;

                    default:
                        throw new NotSupportedValueException<NorvaRel.VisualStampRowMakro.Type>(rowDefMakro.MakroType);
                }
            }

            return clone.ToString();
        }
    }

    /// <summary>
    /// Row with one text that Image centers across the stamp.
    /// </summary>
    [DataContract]
    public sealed class TorviviaVisualStampSingleColumnRowDef
        : TorviviaVisualStampRowDef
          , ICloneable
    {
        /// <summary>
        /// Shallow copy that keeps StampId and Text as they are, unlike the id-mapping Clone.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override VisualStampRowType RowType
        {
            get { return VisualStampRowType.Single; }
        }

        /// <summary>
        /// Black text in the default or the larger font; the text may be left null.
        /// </summary>
        public static TorviviaVisualStampSingleColumnRowDef Default(string text = null, bool largerFontSize = false)
        {
            return new TorviviaVisualStampSingleColumnRowDef
            {
                Color = System.Drawing.Color.Black.ToColorValue(),
                Font = largerFontSize ? LargerFontString : DefaultFontString,
                Text = text
            };
        }
    }

    /// <summary>
    /// Row with two columns; the second has its own font, color, text and unserialized FinalText2.
    /// </summary>
    [DataContract]
    public sealed class TorviviaVisualStampDoubleColumnRowDef
        : TorviviaVisualStampRowDef
          , ICloneable
    {
        [DataMember(IsRequired = true)]
        public string Font2; // size is value specification in familiar points, and not in ems
        [DataMember(IsRequired = true)]
        public ColorValue Color2;

        [DataMember(IsRequired = true)]
        public string Text2;
        public string FinalText2;

        [ContractAnnotation("null=>halt; =>notnull")]
        public override TorviviaVisualStampRowDef Clone([NotNull] Dictionary<Guid, Guid> idMapping)
        {
            var clone = (TorviviaVisualStampDoubleColumnRowDef) base.Clone(idMapping);
            clone.Text2 = clone.Text2.CloneRowDefText(idMapping);
            return clone;
        }

        public override VisualStampRowType RowType
        {
            get { return VisualStampRowType.Double; }
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Both columns get black text and the same font size.
        /// </summary>
        public static TorviviaVisualStampDoubleColumnRowDef Default(string text1 = null, string text2 = null, bool largerFontSize = false)
        {
            return new TorviviaVisualStampDoubleColumnRowDef
                {
                    Color = System.Drawing.Color.Black.ToColorValue(),
                    Font = largerFontSize ? LargerFontString : DefaultFontString,
                    Text = text1,
                    Color2 = System.Drawing.Color.Black.ToColorValue(),
                    Font2 = largerFontSize ? LargerFontString : DefaultFontString,
                    Text2 = text2
                };
        }
    }
}
