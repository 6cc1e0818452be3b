/*
 * Maps rows of the dbo.cybr_cp_project table through LINQ to SQL attributes, with one property per
 * column, each backed by a private field that the mapping names as its storage. Every column
 * setter compares the incoming value with the stored one. Only when they differ does it raise
 * PropertyChanging, write the field, and then raise PropertyChanged with the column's name, so a
 * DataContext can record the original value before it is overwritten. The two events keep their
 * handler lists in private delegate fields, which are updated with a compare-and-swap loop. A few
 * unmapped read-only members derive plain values from columns: counts that fall back to zero, a
 * text form of int_baksolu, and flags that test a column for 'Y'.
 */
namespace PrinterMOD
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// The Table attribute binds instances to dbo.cybr_cp_project. The class implements
    /// INotifyPropertyChanging, so a DataContext can watch for changes instead of keeping a full
    /// copy of each loaded entity. No column gives an explicit Name, so LINQ to SQL uses each
    /// property's own name as the database column name, and renaming a property also renames the
    /// column it maps to.
    /// </summary>
    [Table(Name="dbo.cybr_cp_project")]
    public class cybr_cp_project : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _ch_repno2;

        private string _ch_repno3;

        private char? _ch_bp_print;

        private char? _ch_ap_print;

        private int? _int_bpnum;

        private int? _int_apnum;

        private int? _int_font;

        private int? _int_baksolu1;

        private string _ch_repno4;

        private int? _int_wmnum;

        private char? _ch_wm_print;

        /// <summary>
        /// Non-nullable primary-key storage, so a newly constructed instance holds 0 until a value
        /// is assigned or loaded.
        /// </summary>
        private int _int_id;

        private string _vch_name;

        private string _ch_deptno;

        private char? _ch_print_mode;

        private char? _ch_bill_type;

        private int? _int_cpnum;

        private int? _int_outnum;

        private int? _int_printer;

        private char? _ch_printer_mode;

        private string _vch_printer1;

        private string _vch_printer2;

        private string _vch_printer3;

        private string _vch_port_printer;

        private string _vch_port;

        private string _vch_sheep;

        private char? _ch_printcut;

        private int? _int_space;

        private string _ch_prnstate;

        private int? _int_baksolu;

        private int? _handshaking;

        private int? _solu_valid;

        private string _comm_parm;

        private int? _prn_speed;

        private string _ch_ipaddress;

        private int? _int_outtime;

        private int? _bt_cp_code;

        private string _ch_repno;

        private string _ch_repno1;

        private char? _ch_dot;

        /// <summary>
        /// A plain char, so a new instance holds '\0' here, which isCpPrint reports as false.
        /// </summary>
        private char _ch_cp_print;

        /// <summary>
        /// Also a plain char defaulting to '\0', which isOutPrint reports as false until a row is
        /// loaded or a value is set.
        /// </summary>
        private char _ch_out_print;

        private char? _ch_color;

        private char? _ch_alarm;

        private string _vch_alarmorder;

        private char? _ch_gsorder;

        private char? _ch_print_name;

        private char? _ch_cp_code;

        private string _vch_printtruename;

        /// <summary>
        /// Head of the PropertyChanging invocation list, null while nothing is subscribed; it is
        /// replaced only through the event's add and remove accessors below.
        /// </summary>
        private PropertyChangingEventHandler propertyChangingHandler;

        private PropertyChangedEventHandler propertyChangedHandler;
        /// <summary>
        /// One shared args object with an empty property name is reused for every PropertyChanging
        /// raise, so listeners of that event are not told which column is about to change. Only
        /// PropertyChanged carries the name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Reads the current list, builds a new combined delegate, and stores it only if
                // the field still holds what was read. If another thread replaced the field in
                // between, CompareExchange hands back that newer list and the loop retries on it,
                // so neither concurrent subscription is dropped.
                PropertyChangingEventHandler handler = this.propertyChangingHandler;
                PropertyChangingEventHandler comparand;
                do
                {
                    comparand = handler;
                    PropertyChangingEventHandler value2 = (PropertyChangingEventHandler)Delegate.Combine(comparand, value);
                    // CompareExchange returns what the field held just before the call; that value
                    // equals comparand exactly when this thread's swap took effect, which is the
                    // loop's exit test.
                    handler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChangingHandler, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                // Same retry loop as add, but with Delegate.Remove. Removing a handler that was
                // never added leaves the list as it was, and removing the last handler yields
                // null, which puts the field back in its unsubscribed state.
                PropertyChangingEventHandler handler = this.propertyChangingHandler;
                PropertyChangingEventHandler comparand;
                do
                {
                    comparand = handler;
                    PropertyChangingEventHandler value2 = (PropertyChangingEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChangingHandler, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Mirrors the PropertyChanging add accessor for the PropertyChanged list.
                // Delegates are immutable, so each Combine produces a new list, and a raise
                // already in progress keeps calling the list it started with.
                PropertyChangedEventHandler handler = this.propertyChangedHandler;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                // Removal counterpart for PropertyChanged, using the same compare-and-swap retry
                // as the other three accessors.
                PropertyChangedEventHandler handler = this.propertyChangedHandler;
                PropertyChangedEventHandler comparand;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandler, value2, comparand);
                }
                while (handler != comparand);
            }
        }
        /// <summary>
        /// Called by every setter before the field is written, while the old value is still
        /// readable. A DataContext listening here copies the entity's original state at this
        /// moment, so swapping this call to after the assignment would make the tracker record the
        /// new value as the original. Does nothing when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.propertyChangingHandler != null)
            {
                this.propertyChangingHandler(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called by every setter after the write, with the name from the setter's own string
        /// literal. If a property is renamed without updating that literal, listeners receive a
        /// name that no longer matches any property. A new args object is allocated on each call.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.propertyChangedHandler != null)
            {
                this.propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns one fixed literal for every instance. It reads neither solu_valid nor any other
        /// field, and it has no Column attribute, so it is never loaded or saved.
        /// </summary>
        public string solu_valid_name
        {
            get
            {
                return "有效";
            }
        }

        /// <summary>
        /// Gives callers a plain int view of int_cpnum: a stored 3 reads as 3, and a database NULL
        /// reads as 0. It has no setter and no mapping, so it changes only when int_cpnum does.
        /// </summary>
        public int cp_num
        {
            get
            {
                int? int_cpnum = this.int_cpnum;
                if (int_cpnum.HasValue)
                {
                    return this.int_cpnum.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Applies the same null-to-zero rule to int_outnum. A row whose column is NULL reads the
        /// same as one holding 0, and callers of this property cannot tell the two apart.
        /// </summary>
        public int out_num
        {
            get
            {
                int? int_outnum = this.int_outnum;
                if (int_outnum.HasValue)
                {
                    return this.int_outnum.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Text form of int_baksolu: a stored 12 becomes "12", and NULL becomes the empty string
        /// rather than null, so callers can use the result without a null check. int_baksolu1 is
        /// not read here.
        /// </summary>
        public string back_project_name
        {
            get
            {
                int? int_baksolu = this.int_baksolu;
                if (int_baksolu.HasValue)
                {
                    return this.int_baksolu.Value.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Returns true for every instance without consulting any column.
        /// </summary>
        public bool isValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// True only when ch_cp_print is exactly uppercase 'Y'. Lowercase 'y', 'N', a space, or the
        /// '\0' of a fresh instance all give false, because char equality is case-sensitive.
        /// </summary>
        public bool isCpPrint
        {
            get
            {
                if (this.ch_cp_print != 'Y')
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Applies the same exact-'Y' test to ch_out_print. Like isCpPrint, it is computed on each
        /// read and stores nothing.
        /// </summary>
        public bool isOutPrint
        {
            get
            {
                if (this.ch_out_print != 'Y')
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Nullable VarChar(4) column. The setter does not check length, so a longer string is
        /// accepted here and meets the column's limit only when changes are submitted.
        /// UpdateCheck.Never keeps this column out of the WHERE clause LINQ to SQL builds for
        /// optimistic concurrency, so a change made to it elsewhere in the database does not cause
        /// a conflict.
        /// </summary>
        [Column(Storage="_ch_repno2", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
        public string ch_repno2
        {
            get
            {
                return this._ch_repno2;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no events and
                // leaves the entity unchanged as far as the tracker sees. Null and the empty
                // string count as different values.
                if (this._ch_repno2 != value)
                {
                    this.SendPropertyChanging();
                    this._ch_repno2 = value;
                    this.SendPropertyChanged("ch_repno2");
                }
            }
        }

        /// <summary>
        /// Same shape as ch_repno2. Because Storage names the field, LINQ to SQL writes _ch_repno3
        /// directly when it loads a row, so loading raises none of the setter's events.
        /// </summary>
        [Column(Storage="_ch_repno3", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
        public string ch_repno3
        {
            get
            {
                return this._ch_repno3;
            }
            set
            {
                if (this._ch_repno3 != value)
                {
                    this.SendPropertyChanging();
                    this._ch_repno3 = value;
                    this.SendPropertyChanged("ch_repno3");
                }
            }
        }

        /// <summary>
        /// Char(1) column mapped to char?; null represents a database NULL, and any single
        /// character is accepted without checking.
        /// </summary>
        [Column(Storage="_ch_bp_print", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_bp_print
        {
            get
            {
                return this._ch_bp_print;
            }
            set
            {
                char? _ch_bp_print = this._ch_bp_print;
                char? nullable2 = value;
                // The two-part test catches every change. Old null and new '\0' have equal
                // defaults but differ in HasValue, so events fire. Old 'Y' and new 'Y' match on
                // both parts, so nothing fires. Comparing only the defaults would miss a change
                // between null and '\0'.
                if ((_ch_bp_print.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_bp_print.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_bp_print = value;
                    this.SendPropertyChanged("ch_bp_print");
                }
            }
        }

        /// <summary>
        /// Nullable single-character column. Its setter copies the field into a local once and
        /// applies the same null-aware comparison as ch_bp_print.
        /// </summary>
        [Column(Storage="_ch_ap_print", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_ap_print
        {
            get
            {
                return this._ch_ap_print;
            }
            set
            {
                char? _ch_ap_print = this._ch_ap_print;
                char? nullable2 = value;
                if ((_ch_ap_print.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_ap_print.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_ap_print = value;
                    this.SendPropertyChanged("ch_ap_print");
                }
            }
        }

        /// <summary>
        /// Nullable Int column. Setting it to the value it already holds does not mark the entity
        /// as modified, so no UPDATE is sent for that column.
        /// </summary>
        [Column(Storage="_int_bpnum", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_bpnum
        {
            get
            {
                return this._int_bpnum;
            }
            set
            {
                int? _int_bpnum = this._int_bpnum;
                int? nullable = value;
                // Example: old null and new 0 have equal defaults of 0, but HasValue differs, so
                // the change is recorded. Old 5 and new 7 differ on the default values alone.
                if ((_int_bpnum.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_bpnum.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_bpnum = value;
                    this.SendPropertyChanged("int_bpnum");
                }
            }
        }

        /// <summary>
        /// Nullable Int column with the same change test. Handlers run synchronously on the thread
        /// that calls the setter.
        /// </summary>
        [Column(Storage="_int_apnum", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_apnum
        {
            get
            {
                return this._int_apnum;
            }
            set
            {
                int? _int_apnum = this._int_apnum;
                int? nullable = value;
                if ((_int_apnum.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_apnum.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_apnum = value;
                    this.SendPropertyChanged("int_apnum");
                }
            }
        }

        /// <summary>
        /// If a PropertyChanging handler throws, the field keeps its old value. If a
        /// PropertyChanged handler throws, the new value has already been written. This holds for
        /// every setter in the class.
        /// </summary>
        [Column(Storage="_int_font", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_font
        {
            get
            {
                return this._int_font;
            }
            set
            {
                int? _int_font = this._int_font;
                int? nullable = value;
                if ((_int_font.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_font.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_font = value;
                    this.SendPropertyChanged("int_font");
                }
            }
        }

        /// <summary>
        /// Separate column from int_baksolu; back_project_name and the other derived members do not
        /// read it.
        /// </summary>
        [Column(Storage="_int_baksolu1", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_baksolu1
        {
            get
            {
                return this._int_baksolu1;
            }
            set
            {
                int? _int_baksolu1 = this._int_baksolu1;
                int? nullable = value;
                if ((_int_baksolu1.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_baksolu1.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_baksolu1 = value;
                    this.SendPropertyChanged("int_baksolu1");
                }
            }
        }

        /// <summary>
        /// Another nullable VarChar(4) column; its setter follows the same compare, notify, write,
        /// notify order as the other string columns.
        /// </summary>
        [Column(Storage="_ch_repno4", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
        public string ch_repno4
        {
            get
            {
                return this._ch_repno4;
            }
            set
            {
                if (this._ch_repno4 != value)
                {
                    this.SendPropertyChanging();
                    this._ch_repno4 = value;
                    this.SendPropertyChanged("ch_repno4");
                }
            }
        }

        /// <summary>
        /// Nullable Int column. Unlike int_cpnum and int_outnum, it has no zero-defaulting
        /// companion property, so callers must handle null themselves.
        /// </summary>
        [Column(Storage="_int_wmnum", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_wmnum
        {
            get
            {
                return this._int_wmnum;
            }
            set
            {
                int? _int_wmnum = this._int_wmnum;
                int? nullable = value;
                if ((_int_wmnum.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_wmnum.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_wmnum = value;
                    this.SendPropertyChanged("int_wmnum");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column. Unlike ch_cp_print and ch_out_print, it is not tested by any
        /// derived bool property in this class.
        /// </summary>
        [Column(Storage="_ch_wm_print", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_wm_print
        {
            get
            {
                return this._ch_wm_print;
            }
            set
            {
                char? _ch_wm_print = this._ch_wm_print;
                char? nullable2 = value;
                if ((_ch_wm_print.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_wm_print.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_wm_print = value;
                    this.SendPropertyChanged("ch_wm_print");
                }
            }
        }

        /// <summary>
        /// Primary key declared NOT NULL. It is the only column without UpdateCheck.Never, and LINQ
        /// to SQL uses it to find the row for every update and delete. LINQ to SQL rejects a change
        /// to the key of an entity it is already tracking, so set this only on new or detached
        /// instances.
        /// </summary>
        [Column(Storage="_int_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int int_id
        {
            get
            {
                return this._int_id;
            }
            set
            {
                // A plain int needs no HasValue check, so the ordinary inequality decides whether
                // anything is raised.
                if (this._int_id != value)
                {
                    this.SendPropertyChanging();
                    this._int_id = value;
                    this.SendPropertyChanged("int_id");
                }
            }
        }

        /// <summary>
        /// Mapped as NOT NULL with CanBeNull=false, but the setter itself accepts null. The
        /// non-null rule is enforced only by the mapping and the database, and the VarChar(20)
        /// limit is likewise not checked here.
        /// </summary>
        [Column(Storage="_vch_name", DbType="VarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string vch_name
        {
            get
            {
                return this._vch_name;
            }
            set
            {
                if (this._vch_name != value)
                {
                    this.SendPropertyChanging();
                    this._vch_name = value;
                    this.SendPropertyChanged("vch_name");
                }
            }
        }

        /// <summary>
        /// Fixed-length Char(2). The database pads a one-character value with a trailing space, so
        /// "A" may read back as "A " and compare unequal to "A" in this setter.
        /// </summary>
        [Column(Storage="_ch_deptno", DbType="Char(2)", UpdateCheck=UpdateCheck.Never)]
        public string ch_deptno
        {
            get
            {
                return this._ch_deptno;
            }
            set
            {
                if (this._ch_deptno != value)
                {
                    this.SendPropertyChanging();
                    this._ch_deptno = value;
                    this.SendPropertyChanged("ch_deptno");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column, distinct from ch_printer_mode further down despite the similar
        /// name; the two are stored and tracked separately.
        /// </summary>
        [Column(Storage="_ch_print_mode", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_print_mode
        {
            get
            {
                return this._ch_print_mode;
            }
            set
            {
                char? _ch_print_mode = this._ch_print_mode;
                char? nullable2 = value;
                if ((_ch_print_mode.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_print_mode.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_print_mode = value;
                    this.SendPropertyChanged("ch_print_mode");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column; the value is stored as given, and no allowed set of characters
        /// is checked anywhere in this class.
        /// </summary>
        [Column(Storage="_ch_bill_type", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_bill_type
        {
            get
            {
                return this._ch_bill_type;
            }
            set
            {
                char? _ch_bill_type = this._ch_bill_type;
                char? nullable2 = value;
                if ((_ch_bill_type.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_bill_type.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_bill_type = value;
                    this.SendPropertyChanged("ch_bill_type");
                }
            }
        }

        /// <summary>
        /// Source of cp_num, which reads this column and substitutes 0 for null.
        /// </summary>
        [Column(Storage="_int_cpnum", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_cpnum
        {
            get
            {
                return this._int_cpnum;
            }
            set
            {
                int? _int_cpnum = this._int_cpnum;
                int? nullable = value;
                if ((_int_cpnum.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_cpnum.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_cpnum = value;
                    this.SendPropertyChanged("int_cpnum");
                }
            }
        }

        /// <summary>
        /// Source of out_num, which applies the same null-to-zero rule; setting this property is
        /// the only way to change that derived value.
        /// </summary>
        [Column(Storage="_int_outnum", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_outnum
        {
            get
            {
                return this._int_outnum;
            }
            set
            {
                int? _int_outnum = this._int_outnum;
                int? nullable = value;
                if ((_int_outnum.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_outnum.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_outnum = value;
                    this.SendPropertyChanged("int_outnum");
                }
            }
        }

        /// <summary>
        /// Nullable Int column with no derived view; null and 0 remain distinct here even though
        /// the setter's default comparison treats both as 0.
        /// </summary>
        [Column(Storage="_int_printer", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_printer
        {
            get
            {
                return this._int_printer;
            }
            set
            {
                int? _int_printer = this._int_printer;
                int? nullable = value;
                if ((_int_printer.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_printer.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_printer = value;
                    this.SendPropertyChanged("int_printer");
                }
            }
        }

        /// <summary>
        /// Separate from ch_print_mode; each raises PropertyChanged with its own name, so a
        /// listener filtering on one name will not see changes to the other.
        /// </summary>
        [Column(Storage="_ch_printer_mode", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_printer_mode
        {
            get
            {
                return this._ch_printer_mode;
            }
            set
            {
                char? _ch_printer_mode = this._ch_printer_mode;
                char? nullable2 = value;
                if ((_ch_printer_mode.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_printer_mode.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_printer_mode = value;
                    this.SendPropertyChanged("ch_printer_mode");
                }
            }
        }

        /// <summary>
        /// First of three nullable VarChar(50) columns with identical setters; none of them are
        /// related to each other in code.
        /// </summary>
        [Column(Storage="_vch_printer1", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string vch_printer1
        {
            get
            {
                return this._vch_printer1;
            }
            set
            {
                if (this._vch_printer1 != value)
                {
                    this.SendPropertyChanging();
                    this._vch_printer1 = value;
                    this.SendPropertyChanged("vch_printer1");
                }
            }
        }

        /// <summary>
        /// Same VarChar(50) mapping as vch_printer1, with the same ordinal string comparison before
        /// notifying.
        /// </summary>
        [Column(Storage="_vch_printer2", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string vch_printer2
        {
            get
            {
                return this._vch_printer2;
            }
            set
            {
                if (this._vch_printer2 != value)
                {
                    this.SendPropertyChanging();
                    this._vch_printer2 = value;
                    this.SendPropertyChanged("vch_printer2");
                }
            }
        }

        /// <summary>
        /// Third VarChar(50) column of the set; assigning the value it already holds leaves the
        /// entity unmodified.
        /// </summary>
        [Column(Storage="_vch_printer3", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string vch_printer3
        {
            get
            {
                return this._vch_printer3;
            }
            set
            {
                if (this._vch_printer3 != value)
                {
                    this.SendPropertyChanging();
                    this._vch_printer3 = value;
                    this.SendPropertyChanged("vch_printer3");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(50) column, separate from vch_port below.
        /// </summary>
        [Column(Storage="_vch_port_printer", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string vch_port_printer
        {
            get
            {
                return this._vch_port_printer;
            }
            set
            {
                if (this._vch_port_printer != value)
                {
                    this.SendPropertyChanging();
                    this._vch_port_printer = value;
                    this.SendPropertyChanged("vch_port_printer");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(10) column; as with the other string columns, length is enforced only
        /// by the database.
        /// </summary>
        [Column(Storage="_vch_port", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
        public string vch_port
        {
            get
            {
                return this._vch_port;
            }
            set
            {
                if (this._vch_port != value)
                {
                    this.SendPropertyChanging();
                    this._vch_port = value;
                    this.SendPropertyChanged("vch_port");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(10) column; its change events carry the literal "vch_sheep".
        /// </summary>
        [Column(Storage="_vch_sheep", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
        public string vch_sheep
        {
            get
            {
                return this._vch_sheep;
            }
            set
            {
                if (this._vch_sheep != value)
                {
                    this.SendPropertyChanging();
                    this._vch_sheep = value;
                    this.SendPropertyChanged("vch_sheep");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column using the two-part null-aware comparison shared by every char?
        /// setter.
        /// </summary>
        [Column(Storage="_ch_printcut", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_printcut
        {
            get
            {
                return this._ch_printcut;
            }
            set
            {
                char? _ch_printcut = this._ch_printcut;
                char? nullable2 = value;
                if ((_ch_printcut.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_printcut.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_printcut = value;
                    this.SendPropertyChanged("ch_printcut");
                }
            }
        }

        /// <summary>
        /// Nullable Int column; negative values and zero are accepted, because the setter checks
        /// only for inequality.
        /// </summary>
        [Column(Storage="_int_space", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_space
        {
            get
            {
                return this._int_space;
            }
            set
            {
                int? _int_space = this._int_space;
                int? nullable = value;
                if ((_int_space.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_space.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_space = value;
                    this.SendPropertyChanged("int_space");
                }
            }
        }

        /// <summary>
        /// Despite the prefix it shares with the Char columns, this column is VarChar(20) and
        /// mapped to string, so it is compared by content and is not padded.
        /// </summary>
        [Column(Storage="_ch_prnstate", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string ch_prnstate
        {
            get
            {
                return this._ch_prnstate;
            }
            set
            {
                if (this._ch_prnstate != value)
                {
                    this.SendPropertyChanging();
                    this._ch_prnstate = value;
                    this.SendPropertyChanged("ch_prnstate");
                }
            }
        }

        /// <summary>
        /// Source of back_project_name, which turns a stored value into its decimal text and turns
        /// null into the empty string.
        /// </summary>
        [Column(Storage="_int_baksolu", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_baksolu
        {
            get
            {
                return this._int_baksolu;
            }
            set
            {
                int? _int_baksolu = this._int_baksolu;
                int? nullable = value;
                if ((_int_baksolu.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_baksolu.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_baksolu = value;
                    this.SendPropertyChanged("int_baksolu");
                }
            }
        }

        /// <summary>
        /// Nullable Int column; the setter stores any int or null without range checks.
        /// </summary>
        [Column(Storage="_handshaking", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? handshaking
        {
            get
            {
                return this._handshaking;
            }
            set
            {
                int? _handshaking = this._handshaking;
                int? nullable = value;
                if ((_handshaking.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_handshaking.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._handshaking = value;
                    this.SendPropertyChanged("handshaking");
                }
            }
        }

        /// <summary>
        /// Nullable Int column. solu_valid_name and isValid do not read it, so changing it does not
        /// affect either of them.
        /// </summary>
        [Column(Storage="_solu_valid", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? solu_valid
        {
            get
            {
                return this._solu_valid;
            }
            set
            {
                int? _solu_valid = this._solu_valid;
                int? nullable = value;
                if ((_solu_valid.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_solu_valid.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._solu_valid = value;
                    this.SendPropertyChanged("solu_valid");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(20) column holding free text; no parsing of its contents happens in
        /// this class.
        /// </summary>
        [Column(Storage="_comm_parm", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string comm_parm
        {
            get
            {
                return this._comm_parm;
            }
            set
            {
                if (this._comm_parm != value)
                {
                    this.SendPropertyChanging();
                    this._comm_parm = value;
                    this.SendPropertyChanged("comm_parm");
                }
            }
        }

        /// <summary>
        /// Nullable Int column; like the other columns, it is excluded from concurrency checks by
        /// UpdateCheck.Never.
        /// </summary>
        [Column(Storage="_prn_speed", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? prn_speed
        {
            get
            {
                return this._prn_speed;
            }
            set
            {
                int? _prn_speed = this._prn_speed;
                int? nullable = value;
                if ((_prn_speed.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_prn_speed.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._prn_speed = value;
                    this.SendPropertyChanged("prn_speed");
                }
            }
        }

        /// <summary>
        /// Fixed-length Char(15), so a shorter value can come back padded with trailing spaces to
        /// 15 characters, and comparisons with an unpadded string will then see a difference.
        /// </summary>
        [Column(Storage="_ch_ipaddress", DbType="Char(15)", UpdateCheck=UpdateCheck.Never)]
        public string ch_ipaddress
        {
            get
            {
                return this._ch_ipaddress;
            }
            set
            {
                if (this._ch_ipaddress != value)
                {
                    this.SendPropertyChanging();
                    this._ch_ipaddress = value;
                    this.SendPropertyChanged("ch_ipaddress");
                }
            }
        }

        /// <summary>
        /// Nullable Int column; null and 0 are different to the setter even though both read as 0
        /// through GetValueOrDefault.
        /// </summary>
        [Column(Storage="_int_outtime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? int_outtime
        {
            get
            {
                return this._int_outtime;
            }
            set
            {
                int? _int_outtime = this._int_outtime;
                int? nullable = value;
                if ((_int_outtime.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_int_outtime.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._int_outtime = value;
                    this.SendPropertyChanged("int_outtime");
                }
            }
        }

        /// <summary>
        /// Nullable column whose setter uses the same HasValue-plus-default test as the other int?
        /// properties.
        /// </summary>
        [Column(Storage="_bt_cp_code", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public int? bt_cp_code
        {
            get
            {
                return this._bt_cp_code;
            }
            set
            {
                int? _bt_cp_code = this._bt_cp_code;
                int? nullable = value;
                if ((_bt_cp_code.GetValueOrDefault() != nullable.GetValueOrDefault()) || (_bt_cp_code.HasValue != nullable.HasValue))
                {
                    this.SendPropertyChanging();
                    this._bt_cp_code = value;
                    this.SendPropertyChanged("bt_cp_code");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(4) column, one of five with the same shape: ch_repno and ch_repno1
        /// through ch_repno4.
        /// </summary>
        [Column(Storage="_ch_repno", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
        public string ch_repno
        {
            get
            {
                return this._ch_repno;
            }
            set
            {
                if (this._ch_repno != value)
                {
                    this.SendPropertyChanging();
                    this._ch_repno = value;
                    this.SendPropertyChanged("ch_repno");
                }
            }
        }

        /// <summary>
        /// Same mapping as ch_repno; each of the five raises PropertyChanged under its own name
        /// only.
        /// </summary>
        [Column(Storage="_ch_repno1", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
        public string ch_repno1
        {
            get
            {
                return this._ch_repno1;
            }
            set
            {
                if (this._ch_repno1 != value)
                {
                    this.SendPropertyChanging();
                    this._ch_repno1 = value;
                    this.SendPropertyChanged("ch_repno1");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column; null is kept distinct from every character, including '\0'.
        /// </summary>
        [Column(Storage="_ch_dot", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_dot
        {
            get
            {
                return this._ch_dot;
            }
            set
            {
                char? _ch_dot = this._ch_dot;
                char? nullable2 = value;
                if ((_ch_dot.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_dot.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_dot = value;
                    this.SendPropertyChanged("ch_dot");
                }
            }
        }

        /// <summary>
        /// NOT NULL Char(1) mapped to a plain char, so it can never be null. isCpPrint reads it and
        /// returns true only for 'Y'.
        /// </summary>
        [Column(Storage="_ch_cp_print", DbType="Char(1) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public char ch_cp_print
        {
            get
            {
                return this._ch_cp_print;
            }
            set
            {
                if (this._ch_cp_print != value)
                {
                    this.SendPropertyChanging();
                    this._ch_cp_print = value;
                    this.SendPropertyChanged("ch_cp_print");
                }
            }
        }

        /// <summary>
        /// NOT NULL Char(1) read by isOutPrint. Because the type is non-nullable, a new instance
        /// holds '\0' and is saved with that character unless a value is set first.
        /// </summary>
        [Column(Storage="_ch_out_print", DbType="Char(1) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public char ch_out_print
        {
            get
            {
                return this._ch_out_print;
            }
            set
            {
                if (this._ch_out_print != value)
                {
                    this.SendPropertyChanging();
                    this._ch_out_print = value;
                    this.SendPropertyChanged("ch_out_print");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column; the setter copies the field once into a local before comparing.
        /// </summary>
        [Column(Storage="_ch_color", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_color
        {
            get
            {
                return this._ch_color;
            }
            set
            {
                char? _ch_color = this._ch_color;
                char? nullable2 = value;
                if ((_ch_color.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_color.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_color = value;
                    this.SendPropertyChanged("ch_color");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column, separate from the VarChar(20) vch_alarmorder that follows; the
        /// two are not linked in code.
        /// </summary>
        [Column(Storage="_ch_alarm", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_alarm
        {
            get
            {
                return this._ch_alarm;
            }
            set
            {
                char? _ch_alarm = this._ch_alarm;
                char? nullable2 = value;
                if ((_ch_alarm.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_alarm.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_alarm = value;
                    this.SendPropertyChanged("ch_alarm");
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(20) column; setting it to an equal string raises no events.
        /// </summary>
        [Column(Storage="_vch_alarmorder", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string vch_alarmorder
        {
            get
            {
                return this._vch_alarmorder;
            }
            set
            {
                if (this._vch_alarmorder != value)
                {
                    this.SendPropertyChanging();
                    this._vch_alarmorder = value;
                    this.SendPropertyChanged("vch_alarmorder");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column with the standard null-aware change test.
        /// </summary>
        [Column(Storage="_ch_gsorder", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_gsorder
        {
            get
            {
                return this._ch_gsorder;
            }
            set
            {
                char? _ch_gsorder = this._ch_gsorder;
                char? nullable2 = value;
                if ((_ch_gsorder.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_gsorder.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_gsorder = value;
                    this.SendPropertyChanged("ch_gsorder");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column, distinct from the VarChar(30) vch_printtruename; neither one is
        /// read by the other.
        /// </summary>
        [Column(Storage="_ch_print_name", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_print_name
        {
            get
            {
                return this._ch_print_name;
            }
            set
            {
                char? _ch_print_name = this._ch_print_name;
                char? nullable2 = value;
                if ((_ch_print_name.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_print_name.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_print_name = value;
                    this.SendPropertyChanged("ch_print_name");
                }
            }
        }

        /// <summary>
        /// Nullable Char(1) column, separate from bt_cp_code; each is tracked and notified on its
        /// own.
        /// </summary>
        [Column(Storage="_ch_cp_code", DbType="Char(1)", UpdateCheck=UpdateCheck.Never)]
        public char? ch_cp_code
        {
            get
            {
                return this._ch_cp_code;
            }
            set
            {
                char? _ch_cp_code = this._ch_cp_code;
                char? nullable2 = value;
                if ((_ch_cp_code.GetValueOrDefault() != nullable2.GetValueOrDefault()) || (_ch_cp_code.HasValue != nullable2.HasValue))
                {
                    this.SendPropertyChanging();
                    this._ch_cp_code = value;
                    this.SendPropertyChanged("ch_cp_code");
                }
            }
        }

        /// <summary>
        /// Last mapped column, a nullable VarChar(30). Like every string column here, it is
        /// compared by content and raises both events only on a real change.
        /// </summary>
        [Column(Storage="_vch_printtruename", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
        public string vch_printtruename
        {
            get
            {
                return this._vch_printtruename;
            }
            set
            {
                if (this._vch_printtruename != value)
                {
                    this.SendPropertyChanging();
                    this._vch_printtruename = value;
                    this.SendPropertyChanged("vch_printtruename");
                }
            }
        }
    }
}
