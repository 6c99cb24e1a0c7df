/*
 * Typed holders for migration column definitions. Each generic class fixes one column count as its
 * own type, and its constructor hands the arguments in order to ColumnSet, which keeps them as a
 * read-only list of objects. The type parameters exist only at compile time. At run time every
 * holder exposes the same Columns list, so code reads columns by position through Columns.
 */
namespace Belranor.AirSuite.Repository.Migrations
{
    using System.Collections.Generic;

    /// <summary>
    /// The column holders that InitialSchema's ColumnDefinitions return: like the anonymous type of
    /// a CreateTable column lambda, each one keeps one table shape's columns in their order. The
    /// names differ only so that each shape has its own type.
    /// </summary>
    internal abstract class ColumnSet
    {
        /// <summary>
        /// The params array is built fresh for each call, holding the arguments in order.
        /// Value-type arguments are boxed and null arguments stay null entries, so Columns.Count
        /// always equals the holder's arity.
        /// </summary>
        protected ColumnSet(params object[] columns)
        {
            Columns = columns;
        }

        /// <summary>
        /// Index i holds constructor argument c(i+1); for example, Columns[0] is c1.
        /// </summary>
        public IReadOnlyList<object> Columns { get; }
    }

    /// <summary>
    /// Ten columns, c1 to c10. ColumnDecupleB has the same arity, but the two types cannot stand in
    /// for each other.
    /// </summary>
    internal sealed class ColumnDecupleA<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : ColumnSet
    {
        public ColumnDecupleA(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10) { }
    }

    internal sealed class ColumnDecupleB<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : ColumnSet
    {
        public ColumnDecupleB(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10) { }
    }

    /// <summary>
    /// Two columns, with Columns[0] and Columns[1] set from c1 and c2.
    /// </summary>
    internal sealed class ColumnPair<T1, T2> : ColumnSet
    {
        public ColumnPair(T1 c1, T2 c2)
            : base(c1, c2) { }
    }

    /// <summary>
    /// Five columns; ColumnRow5A, ColumnRow5B, ColumnTuple5 and ColumnTupleNamed5 hold five as
    /// well, each as a separate type.
    /// </summary>
    internal sealed class ColumnQuintuple<T1, T2, T3, T4, T5> : ColumnSet
    {
        public ColumnQuintuple(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5)
            : base(c1, c2, c3, c4, c5) { }
    }

    /// <summary>
    /// Sixteen columns, kept in argument order.
    /// </summary>
    internal sealed class ColumnRow16<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> : ColumnSet
    {
        public ColumnRow16(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10, T11 c11, T12 c12, T13 c13, T14 c14, T15 c15, T16 c16)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16) { }
    }

    /// <summary>
    /// The widest holder here; its Columns follow the order of its constructor arguments.
    /// </summary>
    internal sealed class ColumnRow32<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31> : ColumnSet
    {
        public ColumnRow32(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10, T11 c11, T12 c12, T13 c13, T14 c14, T15 c15, T16 c16, T17 c17, T18 c18, T19 c19, T20 c20, T21 c21, T22 c22, T23 c23, T24 c24, T25 c25, T26 c26, T27 c27, T28 c28, T29 c29, T30 c30, T31 c31)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25, c26, c27, c28, c29, c30, c31) { }
    }

    internal sealed class ColumnRow5A<T1, T2, T3, T4, T5> : ColumnSet
    {
        public ColumnRow5A(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5)
            : base(c1, c2, c3, c4, c5) { }
    }

    internal sealed class ColumnRow5B<T1, T2, T3, T4, T5> : ColumnSet
    {
        public ColumnRow5B(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5)
            : base(c1, c2, c3, c4, c5) { }
    }

    /// <summary>
    /// Six columns; ColumnSetSix, ColumnSextupleB and ColumnSextupleC also hold six, each as its
    /// own type.
    /// </summary>
    internal sealed class ColumnRow6<T1, T2, T3, T4, T5, T6> : ColumnSet
    {
        public ColumnRow6(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6)
            : base(c1, c2, c3, c4, c5, c6) { }
    }

    /// <summary>
    /// Nine columns, c1 to c9.
    /// </summary>
    internal sealed class ColumnRow9<T1, T2, T3, T4, T5, T6, T7, T8, T9> : ColumnSet
    {
        public ColumnRow9(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9) { }
    }

    /// <summary>
    /// Seven columns, c1 to c7.
    /// </summary>
    internal sealed class ColumnSeptuple<T1, T2, T3, T4, T5, T6, T7> : ColumnSet
    {
        public ColumnSeptuple(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7)
            : base(c1, c2, c3, c4, c5, c6, c7) { }
    }

    internal sealed class ColumnSetSix<T1, T2, T3, T4, T5, T6> : ColumnSet
    {
        public ColumnSetSix(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6)
            : base(c1, c2, c3, c4, c5, c6) { }
    }

    internal sealed class ColumnSextupleB<T1, T2, T3, T4, T5, T6> : ColumnSet
    {
        public ColumnSextupleB(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6)
            : base(c1, c2, c3, c4, c5, c6) { }
    }

    internal sealed class ColumnSextupleC<T1, T2, T3, T4, T5, T6> : ColumnSet
    {
        public ColumnSextupleC(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6)
            : base(c1, c2, c3, c4, c5, c6) { }
    }

    /// <summary>
    /// Three columns, c1 to c3.
    /// </summary>
    internal sealed class ColumnTriple<T1, T2, T3> : ColumnSet
    {
        public ColumnTriple(T1 c1, T2 c2, T3 c3)
            : base(c1, c2, c3) { }
    }

    /// <summary>
    /// Thirteen columns, c1 to c13.
    /// </summary>
    internal sealed class ColumnTuple13<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> : ColumnSet
    {
        public ColumnTuple13(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10, T11 c11, T12 c12, T13 c13)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13) { }
    }

    /// <summary>
    /// Twenty-five columns, kept in argument order.
    /// </summary>
    internal sealed class ColumnTuple25<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25> : ColumnSet
    {
        public ColumnTuple25(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10, T11 c11, T12 c12, T13 c13, T14 c14, T15 c15, T16 c16, T17 c17, T18 c18, T19 c19, T20 c20, T21 c21, T22 c22, T23 c23, T24 c24, T25 c25)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16, c17, c18, c19, c20, c21, c22, c23, c24, c25) { }
    }

    /// <summary>
    /// Four columns, c1 to c4.
    /// </summary>
    internal sealed class ColumnTuple4<T1, T2, T3, T4> : ColumnSet
    {
        public ColumnTuple4(T1 c1, T2 c2, T3 c3, T4 c4)
            : base(c1, c2, c3, c4) { }
    }

    internal sealed class ColumnTuple5<T1, T2, T3, T4, T5> : ColumnSet
    {
        public ColumnTuple5(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5)
            : base(c1, c2, c3, c4, c5) { }
    }

    /// <summary>
    /// Eight columns; ColumnTupleLookup8 also holds eight, as a different type.
    /// </summary>
    internal sealed class ColumnTupleAudit8<T1, T2, T3, T4, T5, T6, T7, T8> : ColumnSet
    {
        public ColumnTupleAudit8(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8)
            : base(c1, c2, c3, c4, c5, c6, c7, c8) { }
    }

    internal sealed class ColumnTupleLookup8<T1, T2, T3, T4, T5, T6, T7, T8> : ColumnSet
    {
        public ColumnTupleLookup8(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8)
            : base(c1, c2, c3, c4, c5, c6, c7, c8) { }
    }

    internal sealed class ColumnTupleNamed5<T1, T2, T3, T4, T5> : ColumnSet
    {
        public ColumnTupleNamed5(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5)
            : base(c1, c2, c3, c4, c5) { }
    }

    /// <summary>
    /// Eleven columns, c1 to c11.
    /// </summary>
    internal sealed class ColumnUndecuple<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> : ColumnSet
    {
        public ColumnUndecuple(T1 c1, T2 c2, T3 c3, T4 c4, T5 c5, T6 c6, T7 c7, T8 c8, T9 c9, T10 c10, T11 c11)
            : base(c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11) { }
    }

    /// <summary>
    /// Two columns. T1 and T2 are unconstrained, so nothing here limits these four GuidColumnPair
    /// types to Guid values.
    /// </summary>
    internal sealed class GuidColumnPairFour<T1, T2> : ColumnSet
    {
        public GuidColumnPairFour(T1 c1, T2 c2)
            : base(c1, c2) { }
    }

    internal sealed class GuidColumnPairOne<T1, T2> : ColumnSet
    {
        public GuidColumnPairOne(T1 c1, T2 c2)
            : base(c1, c2) { }
    }

    internal sealed class GuidColumnPairThree<T1, T2> : ColumnSet
    {
        public GuidColumnPairThree(T1 c1, T2 c2)
            : base(c1, c2) { }
    }

    internal sealed class GuidColumnPairTwo<T1, T2> : ColumnSet
    {
        public GuidColumnPairTwo(T1 c1, T2 c2)
            : base(c1, c2) { }
    }

    /// <summary>
    /// Four columns with unconstrained types; the name does not restrict what T1 to T4 may be.
    /// </summary>
    internal sealed class GuidStringDateTimeColumns<T1, T2, T3, T4> : ColumnSet
    {
        public GuidStringDateTimeColumns(T1 c1, T2 c2, T3 c3, T4 c4)
            : base(c1, c2, c3, c4) { }
    }

    /// <summary>
    /// Three columns with unconstrained types, stored in argument order like the rest.
    /// </summary>
    internal sealed class IntStringIntColumns<T1, T2, T3> : ColumnSet
    {
        public IntStringIntColumns(T1 c1, T2 c2, T3 c3)
            : base(c1, c2, c3) { }
    }
}
