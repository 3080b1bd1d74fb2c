/*
 * Ways two date ranges relate; IsContraryTo is 0, the default value.
 */
namespace GarleVia {
    public enum DateRangeRelation {
        IsContraryTo = 0,

        IsNextTo,
        Overlapps,
        Contains,
        IsPartOf,
        Equals
    }
}
