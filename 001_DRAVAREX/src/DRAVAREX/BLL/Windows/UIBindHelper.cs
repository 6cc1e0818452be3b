/*
 * Binds a WinForms BindingSource tree to a model object and carries edits back to it. BindUI
 * copies the incoming model into a new instance, binds that copy and watches its PropertyChanged
 * to raise IsChanged. BindUIObject rebuilds the binding tree on every call and remembers the bound
 * object. Save, Cancel and Close act on that tree, so one of the Bind methods must run first. Save
 * and Cancel clear IsChanged and detach the change handler from the remembered object.
 */
using System;
using System.Windows.Forms;
using DRAVAREX.BLL;
using System.ComponentModel;
using DRAVAREX.Common;

namespace DRAVAREX.BLL.Windows
{
    /// <summary>
    /// formUI与系统model 绑定帮组类
    /// </summary>
    public class UIBindHelper
    {
        private BindingSourceNode _BindingTree;
        public System.Windows.Forms.BindingSource CurrentBindingSource { get; private set; }

        /// <summary>
        /// formUI赋值后保存到model
        /// 后返回model更新视图
        /// </summary>
        /// <param name="BindingSources"></param>
        /// <param name="components"></param>
       

        IContainer mComponents;

        public UIBindHelper(System.Windows.Forms.BindingSource BindingSources, IContainer components)
        {
            // The constructor rejects a null container, a null binding source and any null item in
            // the source's current list, each with an ApplicationException.
            if (components == null) throw new System.ApplicationException("components不能为null");
            if (BindingSources == null) throw new System.ApplicationException("未提供数据源");
            foreach (var item in BindingSources)
            {
                if (item == null) throw new System.ApplicationException("未提供数据源");
            }
            CurrentBindingSource = BindingSources;
            mComponents = components;
        }
        public void BindUIObject(object dataSources)
        {
            _BindingTree = BindingSourceHelper.InitializeBindingSourceTree(mComponents, CurrentBindingSource);
            _BindingTree.Bind(dataSources);

            // Save and Cancel work on this object; after BindUI it is the copy, not the caller's
            // instance.
            mdataSources = dataSources;

           

        }

        object mdataSources;
        public T BindUI<T>(T dataSources) where T : class, System.ComponentModel.INotifyPropertyChanged, new()
        {
            // The caller's object is not bound directly: its data is copied into a fresh T, so
            // edits land on the copy until Save returns it.
            T newT = new T();
            Common.CommDataHelper.SetData<T>(newT, dataSources);
            BindUIObject(newT);
            newT.PropertyChanged += new PropertyChangedEventHandler(newT_PropertyChanged);
            return newT;
        }
        public bool IsChanged { get; private set; }

        void newT_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        ///<summary>
        //将UI数据返回到出口类
        //</summary>
        public object Save()
        {

            // EndEdit commits the pending row edit before Apply writes the tree back, and the
            // object is then bound again so the form shows the saved values.
            CurrentBindingSource.EndEdit();
            _BindingTree.Apply();
            BindUIObject(mdataSources);
            IsChanged = false;
            if (mdataSources is System.ComponentModel.INotifyPropertyChanged)
            {
                ((System.ComponentModel.INotifyPropertyChanged)mdataSources).PropertyChanged -= new PropertyChangedEventHandler(newT_PropertyChanged);
            }

            return mdataSources;
        }
        public void Cancel()
        {
            if (mdataSources is System.ComponentModel.INotifyPropertyChanged)
            {
                ((System.ComponentModel.INotifyPropertyChanged)mdataSources).PropertyChanged -= new PropertyChangedEventHandler(newT_PropertyChanged);
            }
            IsChanged = false;
            _BindingTree.Cancel(mdataSources);
        }

        public void Close()
        {
            IsChanged = false;
            _BindingTree.Close();
        }

    }
}
