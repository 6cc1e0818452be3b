/*
 * Maps rows of the dbo.cybr_bt_cp table to objects through LINQ to SQL attributes, with vch_typeno
 * as primary key plus name, flag and new-name columns. Each mapped setter compares the incoming
 * value with the stored one. When they differ, it raises PropertyChanging, stores the value, then
 * raises PropertyChanged with the property's name, so a listener such as a DataContext can note
 * the old state before it changes. The printcolor property is also mapped as a column but is left
 * out of update checks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace PrinterMOD
{
    /// <summary>
    /// 菜品类别信息表
    /// </summary>
    [Table(Name = "dbo.cybr_bt_cp")]
    public class cybr_bt_cp : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared args instance is reused for every PropertyChanging event, and it carries an
        /// empty property name, so handlers cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// 类别编码
        /// </summary>
        private string _vch_typeno;

        /// <summary>
        /// 类别名称
        /// </summary>
        private string _vch_typename;

        /// <summary>
        /// 标记, 用户自定义类别的初始状态
        /// </summary>
        private string _ch_flag;

        /// <summary>
        /// 类别新名称(方便用户修改类别名称)
        /// </summary>
        private string _vch_typenewname;

        #region 扩展属性
        /// <summary>
        /// 和pc对应的打印出的颜色
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public bool printcolor { get; set; }
        #endregion
        public cybr_bt_cp()
        {
        }

        /// <summary>
        /// As the key, this column identifies the row in updates and deletes, and the database
        /// column rejects null.
        /// </summary>
        [Column(Storage = "_vch_typeno", DbType = "VarChar(16) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string vch_typeno
        {
            get
            {
                return this._vch_typeno;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string raises no events.
                if ((this._vch_typeno != value))
                {
                    // The changing event fires before the assignment so a listener can capture the
                    // old value first.
                    this.SendPropertyChanging();
                    this._vch_typeno = value;
                    this.SendPropertyChanged("vch_typeno");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this column out of the concurrency comparison, so an update is
        /// not refused when the stored name was changed elsewhere in between.
        /// </summary>
        [Column(Storage = "_vch_typename", DbType = "VarChar(20) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_ch_flag", DbType = "VarChar(1)", UpdateCheck = UpdateCheck.Never)]
        public string ch_flag
        {
            get
            {
                return this._ch_flag;
            }
            set
            {
                if ((this._ch_flag != value))
                {
                    this.SendPropertyChanging();
                    this._ch_flag = value;
                    this.SendPropertyChanged("ch_flag");
                }
            }
        }

        [Column(Storage = "_vch_typenewname", DbType = "VarChar(20)", UpdateCheck = UpdateCheck.Never)]
        public string vch_typenewname
        {
            get
            {
                return this._vch_typenewname;
            }
            set
            {
                if ((this._vch_typenewname != value))
                {
                    this.SendPropertyChanging();
                    this._vch_typenewname = value;
                    this.SendPropertyChanged("vch_typenewname");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no handler attached, nothing is raised and the setter only stores the value.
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
                // A new args object per call carries the name each setter passes.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
