/*
 * Maps three tables for materials, material types and material series onto LINQ to SQL entity
 * classes, so a DataContext can load rows, track edits and write changes back. Each class keeps
 * column values in private fields named by the Storage argument of its Column attributes. LINQ to
 * SQL fills those fields directly when reading a row, so loading raises no events. Each setter
 * raises PropertyChanging, stores the value, then raises PropertyChanged, but only when the value
 * differs. Series and type codes link the classes by value only; no associations are declared, so
 * queries must join on these codes themselves.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;

namespace PrinterMOD
{
    /// <summary>
    /// Table has no Name, so LINQ to SQL takes the table name from the class name,
    /// cybr_stbr_material; renaming the class changes the table it reads and writes. One instance
    /// stands for one material row.
    /// </summary>
    [Table]
    public class cybr_stbr_material : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One event-args object with an empty property name is created once and shared by all
        /// instances of this class, so raising PropertyChanging allocates nothing. In return,
        /// listeners cannot tell which property is about to change, only that one is.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// The backing fields hold the row's column values, and LINQ to SQL writes them directly
        /// through the Storage names below. Renaming a field without changing its Storage string
        /// breaks loading. Strings and Nullable fields stay null until a row or a setter fills
        /// them.
        /// </summary>
        private string _ch_materialno;
        private string _vch_subno;
        private string _vch_materialname;
        private string _vch_spell;
        private string _ch_material_seriesno;
        private string _ch_material_typeno;
        private string _ch_material_unitno;
        private string _ch_material_stock_unitno;
        private string _ch_material_sales_unitno;
        private System.Nullable<decimal> _num_material_unit_rate;
        private System.Nullable<decimal> _num_max;
        private System.Nullable<decimal> _num_min;
        private System.Nullable<decimal> _num_price;
        private System.Nullable<char> _ch_auto_subtract;
        private System.Nullable<char> _ch_half;
        private System.Nullable<char> _ch_stopflag;
        private string _ch_providerno;
        private System.Nullable<char> _ch_downflag;
        private System.Nullable<char> _ch_stock;
        private string _vch_spec;
        private string _ch_min_unitno;
        private System.Nullable<decimal> _num_min_rate;
        private System.Nullable<decimal> _stock_price;
        private System.Nullable<char> _ch_material_spellflag;
        private System.Nullable<decimal> _ch_spell_price;
        private System.Nullable<char> _ch_weight;
        private System.Nullable<char> _ch_check;
        private string _vch_memo;
        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create an instance for each row
        /// it materializes; it sets the fields afterwards. Instances made here are untracked until
        /// they are attached or inserted through a DataContext.
        /// </summary>
        public cybr_stbr_material()
        {
        }

        /// <summary>
        /// Primary key, a fixed-width Char(7); the DataContext uses it to keep one tracked object
        /// per row and refuses, at submit, to save a changed key on a tracked object. SQL Server
        /// pads shorter values with spaces, so a stored "A12" reads back as "A12" plus four spaces.
        /// C# comparisons against the unpadded string then fail, while SQL comparisons still match.
        /// </summary>
        [Column(Storage = "_ch_materialno", DbType = "Char(7) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ch_materialno
        {
            get
            {
                return this._ch_materialno;
            }
            set
            {
                // String != compares content ordinally, so assigning an equal string raises no
                // events and marks nothing changed. PropertyChanging must come before the
                // assignment: a DataContext tracking this object copies its original values when
                // it hears that event. Raised after the assignment, it would copy the new value,
                // and the update could be missed.
                if ((this._ch_materialno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_materialno = value;
                    this.SendPropertyChanged("ch_materialno");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(20). The length is not checked in C#, so a longer value is only
        /// rejected by the server when changes are submitted.
        /// </summary>
        [Column(Storage = "_vch_subno", DbType = "VarChar(20)")]
        public string vch_subno
        {
            get
            {
                return this._vch_subno;
            }
            set
            {
                if ((this._vch_subno != value))
                {
                    this.SendPropertyChanging();
                    this._vch_subno = value;
                    this.SendPropertyChanged("vch_subno");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false matches the NOT NULL column. The setter still accepts null, and the
        /// row then fails when it is inserted or updated.
        /// </summary>
        [Column(Storage = "_vch_materialname", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
        public string vch_materialname
        {
            get
            {
                return this._vch_materialname;
            }
            set
            {
                if ((this._vch_materialname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_materialname = value;
                    this.SendPropertyChanged("vch_materialname");
                }
            }
        }

        [Column(Storage = "_vch_spell", DbType = "VarChar(15)")]
        public string vch_spell
        {
            get
            {
                return this._vch_spell;
            }
            set
            {
                if ((this._vch_spell != value))
                {
                    this.SendPropertyChanging();
                    this._vch_spell = value;
                    this.SendPropertyChanged("vch_spell");
                }
            }
        }

        /// <summary>
        /// Char(2) code of the same width as the primary key of cybr_stbr_material_series, so it
        /// can hold any series key; nothing here checks that the series exists.
        /// </summary>
        [Column(Storage = "_ch_material_seriesno", DbType = "Char(2) NOT NULL", CanBeNull = false)]
        public string ch_material_seriesno
        {
            get
            {
                return this._ch_material_seriesno;
            }
            set
            {
                if ((this._ch_material_seriesno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_seriesno = value;
                    this.SendPropertyChanged("ch_material_seriesno");
                }
            }
        }

        /// <summary>
        /// Char(4) code of the same width as the primary key of cybr_stbr_material_type; it links
        /// this material to a type by value only.
        /// </summary>
        [Column(Storage = "_ch_material_typeno", DbType = "Char(4) NOT NULL", CanBeNull = false)]
        public string ch_material_typeno
        {
            get
            {
                return this._ch_material_typeno;
            }
            set
            {
                if ((this._ch_material_typeno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_typeno = value;
                    this.SendPropertyChanged("ch_material_typeno");
                }
            }
        }

        /// <summary>
        /// The base unit code is required, while the stock and sales unit codes that follow are
        /// nullable Char(3) columns.
        /// </summary>
        [Column(Storage = "_ch_material_unitno", DbType = "Char(3) NOT NULL", CanBeNull = false)]
        public string ch_material_unitno
        {
            get
            {
                return this._ch_material_unitno;
            }
            set
            {
                if ((this._ch_material_unitno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_unitno = value;
                    this.SendPropertyChanged("ch_material_unitno");
                }
            }
        }

        [Column(Storage = "_ch_material_stock_unitno", DbType = "Char(3)")]
        public string ch_material_stock_unitno
        {
            get
            {
                return this._ch_material_stock_unitno;
            }
            set
            {
                if ((this._ch_material_stock_unitno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_stock_unitno = value;
                    this.SendPropertyChanged("ch_material_stock_unitno");
                }
            }
        }

        [Column(Storage = "_ch_material_sales_unitno", DbType = "Char(3)")]
        public string ch_material_sales_unitno
        {
            get
            {
                return this._ch_material_sales_unitno;
            }
            set
            {
                if ((this._ch_material_sales_unitno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_sales_unitno = value;
                    this.SendPropertyChanged("ch_material_sales_unitno");
                }
            }
        }

        /// <summary>
        /// Decimal(10,2) holds at most eight digits before the point and two after, so 12345678.99
        /// fits while 123456789 is rejected by the server on submit. num_max, num_min, num_min_rate
        /// and ch_spell_price share this range.
        /// </summary>
        [Column(Storage = "_num_material_unit_rate", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_material_unit_rate
        {
            get
            {
                return this._num_material_unit_rate;
            }
            set
            {
                // The != on Nullable<decimal> is lifted: null equals null, but null differs from
                // 0, so setting 0 on an unset field raises both events. Decimal equality ignores
                // trailing zeros, so replacing 1.0 with 1.00 counts as no change and nothing is
                // raised.
                if ((this._num_material_unit_rate != value))
                {
                    this.SendPropertyChanging();
                    this._num_material_unit_rate = value;
                    this.SendPropertyChanged("num_material_unit_rate");
                }
            }
        }

        [Column(Storage = "_num_max", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_max
        {
            get
            {
                return this._num_max;
            }
            set
            {
                if ((this._num_max != value))
                {
                    this.SendPropertyChanging();
                    this._num_max = value;
                    this.SendPropertyChanged("num_max");
                }
            }
        }

        [Column(Storage = "_num_min", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_min
        {
            get
            {
                return this._num_min;
            }
            set
            {
                if ((this._num_min != value))
                {
                    this.SendPropertyChanging();
                    this._num_min = value;
                    this.SendPropertyChanged("num_min");
                }
            }
        }

        /// <summary>
        /// Decimal(18,4) allows up to fourteen digits before the point and four after. That is
        /// wider than stock_price, whose Decimal(10,4) stops at 999999.9999.
        /// </summary>
        [Column(Storage = "_num_price", DbType = "Decimal(18,4)")]
        public System.Nullable<decimal> num_price
        {
            get
            {
                return this._num_price;
            }
            set
            {
                if ((this._num_price != value))
                {
                    this.SendPropertyChanging();
                    this._num_price = value;
                    this.SendPropertyChanged("num_price");
                }
            }
        }

        /// <summary>
        /// Single-character flags are typed Nullable&lt;char&gt;, so a NULL column reads as null
        /// rather than as a default character.
        /// </summary>
        [Column(Storage = "_ch_auto_subtract", DbType = "Char(1)")]
        public System.Nullable<char> ch_auto_subtract
        {
            get
            {
                return this._ch_auto_subtract;
            }
            set
            {
                if ((this._ch_auto_subtract != value))
                {
                    this.SendPropertyChanging();
                    this._ch_auto_subtract = value;
                    this.SendPropertyChanged("ch_auto_subtract");
                }
            }
        }

        [Column(Storage = "_ch_half", DbType = "Char(1)")]
        public System.Nullable<char> ch_half
        {
            get
            {
                return this._ch_half;
            }
            set
            {
                if ((this._ch_half != value))
                {
                    this.SendPropertyChanging();
                    this._ch_half = value;
                    this.SendPropertyChanged("ch_half");
                }
            }
        }

        /// <summary>
        /// Unlike the other flags, this one maps to VarChar(1) rather than Char(1); the C# type
        /// still holds at most one character.
        /// </summary>
        [Column(Storage = "_ch_stopflag", DbType = "VarChar(1)")]
        public System.Nullable<char> ch_stopflag
        {
            get
            {
                return this._ch_stopflag;
            }
            set
            {
                if ((this._ch_stopflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_stopflag = value;
                    this.SendPropertyChanged("ch_stopflag");
                }
            }
        }

        [Column(Storage = "_ch_providerno", DbType = "Char(4)")]
        public string ch_providerno
        {
            get
            {
                return this._ch_providerno;
            }
            set
            {
                if ((this._ch_providerno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_providerno = value;
                    this.SendPropertyChanged("ch_providerno");
                }
            }
        }

        [Column(Storage = "_ch_downflag", DbType = "Char(1)")]
        public System.Nullable<char> ch_downflag
        {
            get
            {
                return this._ch_downflag;
            }
            set
            {
                if ((this._ch_downflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_downflag = value;
                    this.SendPropertyChanged("ch_downflag");
                }
            }
        }

        [Column(Storage = "_ch_stock", DbType = "Char(1)")]
        public System.Nullable<char> ch_stock
        {
            get
            {
                return this._ch_stock;
            }
            set
            {
                if ((this._ch_stock != value))
                {
                    this.SendPropertyChanging();
                    this._ch_stock = value;
                    this.SendPropertyChanged("ch_stock");
                }
            }
        }

        /// <summary>
        /// Although the name begins with vch, the column is a fixed Char(20), so values read back
        /// padded with spaces to twenty characters. For example, "10kg" returns with sixteen
        /// trailing spaces.
        /// </summary>
        [Column(Storage = "_vch_spec", DbType = "Char(20)")]
        public string vch_spec
        {
            get
            {
                return this._vch_spec;
            }
            set
            {
                if ((this._vch_spec != value))
                {
                    this.SendPropertyChanging();
                    this._vch_spec = value;
                    this.SendPropertyChanged("vch_spec");
                }
            }
        }

        [Column(Storage = "_ch_min_unitno", DbType = "Char(3)")]
        public string ch_min_unitno
        {
            get
            {
                return this._ch_min_unitno;
            }
            set
            {
                if ((this._ch_min_unitno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_min_unitno = value;
                    this.SendPropertyChanged("ch_min_unitno");
                }
            }
        }

        [Column(Storage = "_num_min_rate", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_min_rate
        {
            get
            {
                return this._num_min_rate;
            }
            set
            {
                if ((this._num_min_rate != value))
                {
                    this.SendPropertyChanging();
                    this._num_min_rate = value;
                    this.SendPropertyChanged("num_min_rate");
                }
            }
        }

        [Column(Storage = "_stock_price", DbType = "Decimal(10,4)")]
        public System.Nullable<decimal> stock_price
        {
            get
            {
                return this._stock_price;
            }
            set
            {
                if ((this._stock_price != value))
                {
                    this.SendPropertyChanging();
                    this._stock_price = value;
                    this.SendPropertyChanged("stock_price");
                }
            }
        }

        [Column(Storage = "_ch_material_spellflag", DbType = "Char(1)")]
        public System.Nullable<char> ch_material_spellflag
        {
            get
            {
                return this._ch_material_spellflag;
            }
            set
            {
                if ((this._ch_material_spellflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_spellflag = value;
                    this.SendPropertyChanged("ch_material_spellflag");
                }
            }
        }

        /// <summary>
        /// Despite the ch prefix, this is a Decimal(10,2) amount, not a flag, and it has the same
        /// range as the other Decimal(10,2) columns.
        /// </summary>
        [Column(Storage = "_ch_spell_price", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> ch_spell_price
        {
            get
            {
                return this._ch_spell_price;
            }
            set
            {
                if ((this._ch_spell_price != value))
                {
                    this.SendPropertyChanging();
                    this._ch_spell_price = value;
                    this.SendPropertyChanged("ch_spell_price");
                }
            }
        }

        [Column(Storage = "_ch_weight", DbType = "Char(1)")]
        public System.Nullable<char> ch_weight
        {
            get
            {
                return this._ch_weight;
            }
            set
            {
                if ((this._ch_weight != value))
                {
                    this.SendPropertyChanging();
                    this._ch_weight = value;
                    this.SendPropertyChanged("ch_weight");
                }
            }
        }

        [Column(Storage = "_ch_check", DbType = "Char(1)")]
        public System.Nullable<char> ch_check
        {
            get
            {
                return this._ch_check;
            }
            set
            {
                if ((this._ch_check != value))
                {
                    this.SendPropertyChanging();
                    this._ch_check = value;
                    this.SendPropertyChanged("ch_check");
                }
            }
        }

        [Column(Storage = "_vch_memo", DbType = "VarChar(100)")]
        public string vch_memo
        {
            get
            {
                return this._vch_memo;
            }
            set
            {
                if ((this._vch_memo != value))
                {
                    this.SendPropertyChanging();
                    this._vch_memo = value;
                    this.SendPropertyChanged("vch_memo");
                }
            }
        }
        /// <summary>
        /// A DataContext subscribes here when it begins tracking the object, and bindings or other
        /// listeners may subscribe too. Both events are field-like, so null means nobody listens.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args and does nothing when there is
        /// no subscriber, as for a new object not yet attached. Being protected virtual, it can be
        /// replaced by a subclass, for example to pass the property name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a new PropertyChangedEventArgs on each call, carrying the name string passed by
        /// the setter. That string must match the property name exactly, since listeners such as
        /// data bindings match on it to refresh.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Maps the material type table; each row pairs a Char(4) type code with a name and the Char(2)
    /// code of its series. It repeats the notification pattern of cybr_stbr_material with its own
    /// static empty args and events.
    /// </summary>
    [Table]
    public class cybr_stbr_material_type : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private string _ch_material_typeno;
        private string _vch_material_typename;
        private string _ch_material_seriesno;
        public cybr_stbr_material_type()
        {
        }

        /// <summary>
        /// Primary key of the type table; materials hold the same code in ch_material_typeno. The
        /// fixed-width Char(4) pads shorter codes with spaces on read.
        /// </summary>
        [Column(Storage = "_ch_material_typeno", DbType = "Char(4) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ch_material_typeno
        {
            get
            {
                return this._ch_material_typeno;
            }
            set
            {
                if ((this._ch_material_typeno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_typeno = value;
                    this.SendPropertyChanged("ch_material_typeno");
                }
            }
        }

        /// <summary>
        /// Required VarChar(20) name; the server, not this class, enforces both the 20-character
        /// limit and NOT NULL when changes are submitted.
        /// </summary>
        [Column(Storage = "_vch_material_typename", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string vch_material_typename
        {
            get
            {
                return this._vch_material_typename;
            }
            set
            {
                if ((this._vch_material_typename != value))
                {
                    this.SendPropertyChanging();
                    this._vch_material_typename = value;
                    this.SendPropertyChanged("vch_material_typename");
                }
            }
        }

        /// <summary>
        /// Links this type to a row of cybr_stbr_material_series by value. No association is
        /// declared, so loading a type never loads its series.
        /// </summary>
        [Column(Storage = "_ch_material_seriesno", DbType = "Char(2) NOT NULL", CanBeNull = false)]
        public string ch_material_seriesno
        {
            get
            {
                return this._ch_material_seriesno;
            }
            set
            {
                if ((this._ch_material_seriesno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_seriesno = value;
                    this.SendPropertyChanged("ch_material_seriesno");
                }
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Maps the series table, the top of the three: a Char(2) code and a required name, with no
    /// reference to other tables.
    /// </summary>
    [Table]
    public class cybr_stbr_material_series : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private string _ch_material_seriesno;
        private string _vch_material_seriesname;
        public cybr_stbr_material_series()
        {
        }

        /// <summary>
        /// Primary key whose Char(2) width bounds the series codes that material and material type
        /// rows carry, at most two characters per code.
        /// </summary>
        [Column(Storage = "_ch_material_seriesno", DbType = "Char(2) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ch_material_seriesno
        {
            get
            {
                return this._ch_material_seriesno;
            }
            set
            {
                if ((this._ch_material_seriesno != value))
                {
                    this.SendPropertyChanging();
                    this._ch_material_seriesno = value;
                    this.SendPropertyChanged("ch_material_seriesno");
                }
            }
        }

        /// <summary>
        /// Required name of up to 20 characters; null or longer text is only rejected by the server
        /// on submit.
        /// </summary>
        [Column(Storage = "_vch_material_seriesname", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string vch_material_seriesname
        {
            get
            {
                return this._vch_material_seriesname;
            }
            set
            {
                if ((this._vch_material_seriesname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_material_seriesname = value;
                    this.SendPropertyChanged("vch_material_seriesname");
                }
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same as the other classes' SendPropertyChanging. Each class keeps its own copy because
        /// they share no base type, so any change to the notification scheme must be made in all
        /// three.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
