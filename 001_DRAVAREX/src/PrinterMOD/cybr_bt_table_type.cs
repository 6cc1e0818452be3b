/*
 * Maps one row of the SQL table dbo.cybr_bt_table_type to an object that LINQ to SQL can read,
 * track and write back. Each private field holds one column value, and each public property is
 * tied to its field by the Storage name in its ColumnAttribute. Every setter first compares the
 * new value with the stored one. Only when they differ does it raise PropertyChanging before
 * writing and PropertyChanged with the property name after, so change tracking and bound views see
 * each edit in that order. The two notification helpers at the end are shared by all setters, and
 * the class holds no logic beyond storage and notification.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Data.OleDb;
namespace PrinterMOD
{
    /// <summary>
    /// The TableAttribute names the database table this class reads from and writes to, so LINQ to
    /// SQL uses that name, not the class name, in the SQL it generates.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.cybr_bt_table_type")]
    public class cybr_bt_table_type : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared argument object with an empty property name is reused for every
        /// PropertyChanging raise, which avoids an allocation per set. Listeners to that event are
        /// never told which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Each ColumnAttribute's Storage string names its backing field. Renaming a field without
        /// updating that string breaks the mapping.
        /// </summary>
        private string _ch_typeno;

        private string _vch_typename;

        private string _vch_picname;

        /// <summary>
        /// Nullable char fields back the Char(1) columns that have no NOT NULL, where a null field
        /// stands for a database NULL.
        /// </summary>
        private System.Nullable<char> _ch_pricekind;

        private System.Nullable<char> _ch_service_mode;

        private System.Nullable<char> _ch_serviceflag;

        /// <summary>
        /// Nullable int fields back Int columns, so a row may leave any of these numbers unset.
        /// </summary>
        private System.Nullable<int> _int_start_minute;

        /// <summary>
        /// This and the other Decimal(10,2) columns hold at most eight digits before the point and
        /// two after, so 99999999.99 is the largest value they can store.
        /// </summary>
        private System.Nullable<decimal> _num_start_amount;

        private System.Nullable<int> _int_unit_minute;

        private System.Nullable<decimal> _num_unit_amount;

        private System.Nullable<int> _int_over;

        private System.Nullable<decimal> _num_ration;

        private System.Nullable<int> _int_rate;

        private System.Nullable<decimal> _num_max_service;

        private System.Nullable<char> _ch_low_mode;

        private System.Nullable<decimal> _num_lowcost;

        private System.Nullable<int> _int_begin_time;

        private System.Nullable<char> _ch_service_discountflag;

        private System.Nullable<char> _ch_period_mode;

        private System.Nullable<char> _ch_service_lower;



        /// <summary>
        /// LINQ to SQL creates instances through this parameterless constructor and then fills the
        /// fields. Every field starts out null until that happens.
        /// </summary>
        public cybr_bt_table_type()
        {
        }

        /// <summary>
        /// The primary key is a fixed two-character column that cannot be NULL. In SQL Server a
        /// shorter value is space-padded in a Char(2) column, so a key saved as one character reads
        /// back with a trailing space.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_typeno", DbType = "Char(2) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string ch_typeno
        {
            get
            {
                return this._ch_typeno;
            }
            set
            {
                // String != compares by text, so assigning the same text again, or null over null,
                // raises no events and leaves the object unmarked as changed.
                if ((this._ch_typeno != value))
                {
                    // Changing is raised before the write so a listener can still read the old
                    // value. Reversing these two lines would make it record the new value as the
                    // original.
                    this.SendPropertyChanging();
                    this._ch_typeno = value;
                    this.SendPropertyChanged("ch_typeno");
                }
            }
        }

        /// <summary>
        /// The type name is required and limited to twelve characters, and CanBeNull false means
        /// LINQ to SQL treats null here as invalid for the column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_vch_typename", DbType = "VarChar(12) NOT NULL", CanBeNull = false)]
        public string vch_typename
        {
            get
            {
                return this._vch_typename;
            }
            set
            {
                if ((this._vch_typename != value))
                {
                    this.SendPropertyChanging();
                    this._vch_typename = value;
                    this.SendPropertyChanged("vch_typename");
                }
            }
        }

        /// <summary>
        /// The picture name is optional and may be null, up to 64 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_vch_picname", DbType = "VarChar(64)")]
        public string vch_picname
        {
            get
            {
                return this._vch_picname;
            }
            set
            {
                if ((this._vch_picname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_picname = value;
                    this.SendPropertyChanged("vch_picname");
                }
            }
        }

        /// <summary>
        /// The price kind is kept as a single character. Which characters are valid is decided by
        /// the code that reads it, not here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_pricekind", DbType = "Char(1)")]
        public System.Nullable<char> ch_pricekind
        {
            get
            {
                return this._ch_pricekind;
            }
            set
            {
                // For Nullable<char>, != is lifted: null against 'A' counts as a change, while
                // null against null does not, so clearing an already empty value raises nothing.
                if ((this._ch_pricekind != value))
                {
                    this.SendPropertyChanging();
                    this._ch_pricekind = value;
                    this.SendPropertyChanged("ch_pricekind");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_service_mode", DbType = "Char(1)")]
        public System.Nullable<char> ch_service_mode
        {
            get
            {
                return this._ch_service_mode;
            }
            set
            {
                if ((this._ch_service_mode != value))
                {
                    this.SendPropertyChanging();
                    this._ch_service_mode = value;
                    this.SendPropertyChanged("ch_service_mode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_serviceflag", DbType = "Char(1)")]
        public System.Nullable<char> ch_serviceflag
        {
            get
            {
                return this._ch_serviceflag;
            }
            set
            {
                if ((this._ch_serviceflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_serviceflag = value;
                    this.SendPropertyChanged("ch_serviceflag");
                }
            }
        }

        /// <summary>
        /// The start minutes are stored as whole numbers, and null means the column is unset.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_start_minute", DbType = "Int")]
        public System.Nullable<int> int_start_minute
        {
            get
            {
                return this._int_start_minute;
            }
            set
            {
                if ((this._int_start_minute != value))
                {
                    this.SendPropertyChanging();
                    this._int_start_minute = value;
                    this.SendPropertyChanged("int_start_minute");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_num_start_amount", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_start_amount
        {
            get
            {
                return this._num_start_amount;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so replacing 5.0 with 5.00 is not a
                // change and no event fires.
                if ((this._num_start_amount != value))
                {
                    this.SendPropertyChanging();
                    this._num_start_amount = value;
                    this.SendPropertyChanged("num_start_amount");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_unit_minute", DbType = "Int")]
        public System.Nullable<int> int_unit_minute
        {
            get
            {
                return this._int_unit_minute;
            }
            set
            {
                if ((this._int_unit_minute != value))
                {
                    this.SendPropertyChanging();
                    this._int_unit_minute = value;
                    this.SendPropertyChanged("int_unit_minute");
                }
            }
        }

        /// <summary>
        /// Like the start amount, this value is limited to two decimal places by its column type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_num_unit_amount", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_unit_amount
        {
            get
            {
                return this._num_unit_amount;
            }
            set
            {
                if ((this._num_unit_amount != value))
                {
                    this.SendPropertyChanging();
                    this._num_unit_amount = value;
                    this.SendPropertyChanged("num_unit_amount");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_over", DbType = "Int")]
        public System.Nullable<int> int_over
        {
            get
            {
                return this._int_over;
            }
            set
            {
                // Nullable int comparison is lifted the same way, so 0 and null count as different
                // and switching between them raises both events.
                if ((this._int_over != value))
                {
                    this.SendPropertyChanging();
                    this._int_over = value;
                    this.SendPropertyChanged("int_over");
                }
            }
        }

        /// <summary>
        /// This is another Decimal(10,2) field, with the same eight-digit and two-decimal range.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_num_ration", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_ration
        {
            get
            {
                return this._num_ration;
            }
            set
            {
                if ((this._num_ration != value))
                {
                    this.SendPropertyChanging();
                    this._num_ration = value;
                    this.SendPropertyChanged("num_ration");
                }
            }
        }

        /// <summary>
        /// The rate is kept as a whole number and null is allowed, so code that computes with it
        /// must handle the unset case.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_rate", DbType = "Int")]
        public System.Nullable<int> int_rate
        {
            get
            {
                return this._int_rate;
            }
            set
            {
                if ((this._int_rate != value))
                {
                    this.SendPropertyChanging();
                    this._int_rate = value;
                    this.SendPropertyChanged("int_rate");
                }
            }
        }

        /// <summary>
        /// This decimal is nullable, so a row may leave it without a value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_num_max_service", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_max_service
        {
            get
            {
                return this._num_max_service;
            }
            set
            {
                if ((this._num_max_service != value))
                {
                    this.SendPropertyChanging();
                    this._num_max_service = value;
                    this.SendPropertyChanged("num_max_service");
                }
            }
        }

        /// <summary>
        /// The low mode is another single-character field that may be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_low_mode", DbType = "Char(1)")]
        public System.Nullable<char> ch_low_mode
        {
            get
            {
                return this._ch_low_mode;
            }
            set
            {
                if ((this._ch_low_mode != value))
                {
                    this.SendPropertyChanging();
                    this._ch_low_mode = value;
                    this.SendPropertyChanged("ch_low_mode");
                }
            }
        }

        /// <summary>
        /// The low cost uses the same Decimal(10,2) range as the other amounts.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_num_lowcost", DbType = "Decimal(10,2)")]
        public System.Nullable<decimal> num_lowcost
        {
            get
            {
                return this._num_lowcost;
            }
            set
            {
                if ((this._num_lowcost != value))
                {
                    this.SendPropertyChanging();
                    this._num_lowcost = value;
                    this.SendPropertyChanged("num_lowcost");
                }
            }
        }

        /// <summary>
        /// The begin time is stored as a plain int, and its unit is defined by the code that reads
        /// it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_begin_time", DbType = "Int")]
        public System.Nullable<int> int_begin_time
        {
            get
            {
                return this._int_begin_time;
            }
            set
            {
                if ((this._int_begin_time != value))
                {
                    this.SendPropertyChanging();
                    this._int_begin_time = value;
                    this.SendPropertyChanged("int_begin_time");
                }
            }
        }

        /// <summary>
        /// This flag follows the same pattern as the other flags: one character, or null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_service_discountflag", DbType = "Char(1)")]
        public System.Nullable<char> ch_service_discountflag
        {
            get
            {
                return this._ch_service_discountflag;
            }
            set
            {
                if ((this._ch_service_discountflag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_service_discountflag = value;
                    this.SendPropertyChanged("ch_service_discountflag");
                }
            }
        }

        /// <summary>
        /// The period mode is a single character that may be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_period_mode", DbType = "Char(1)")]
        public System.Nullable<char> ch_period_mode
        {
            get
            {
                return this._ch_period_mode;
            }
            set
            {
                if ((this._ch_period_mode != value))
                {
                    this.SendPropertyChanging();
                    this._ch_period_mode = value;
                    this.SendPropertyChanged("ch_period_mode");
                }
            }
        }

        /// <summary>
        /// This is the last mapped column. Adding a column means adding a field, a property with a
        /// matching Storage string, and the same compare, notify, write, notify steps.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ch_service_lower", DbType = "Char(1)")]
        public System.Nullable<char> ch_service_lower
        {
            get
            {
                return this._ch_service_lower;
            }
            set
            {
                // The same change test as the other setters keeps repeated assignments from
                // raising events.
                if ((this._ch_service_lower != value))
                {
                    this.SendPropertyChanging();
                    this._ch_service_lower = value;
                    this.SendPropertyChanged("ch_service_lower");
                }
            }
        }
        
        /// <summary>
        /// LINQ to SQL listens to this event to learn that an object is about to be modified.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Data-binding and other listeners use this event to refresh after a value has been
        /// written.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This does nothing when no handler is attached. It is virtual, so a subclass can change
        /// how or whether the notice is sent.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new argument object is created on each call to carry the property name. The names are
        /// string literals in each setter and must match the property names exactly, or listeners
        /// will refresh the wrong member or none.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Handlers run in the order they were attached, and the field already holds the
                // new value when they run.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
