/*
 * Extends BindingSource with its own registry that pairs controls with members of the object in
 * DataSource and copies values between them by reflection when asked. Each AddDataBindControl call
 * records one entry and picks the control property from the control's type. No data moves until
 * ReadValue or WriteValue is called with a container. Both go through BindValue, which walks every
 * entry and keeps those whose control passes SharedControl.IsContainer for that container and
 * whose action allows the direction. It then hands each one to a per-type helper that gets or sets
 * the member through SharedReflection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms {
    /// <summary>
    /// Gives the component the BindingSource icon in the designer toolbox.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.BindingSource))]
    public class BindingSourceExBase : BindingSource {

        /// <summary>
        /// Entries keyed by control instance. Each AddDataBindControl call appends to that
        /// control's list, so registering the same control twice, even with the same member, gives
        /// two entries that are both processed on every read or write.
        /// </summary>
        private Dictionary<object, List<BindControlInfo>> _bindInfo;

        /// <summary>
        /// 新規に BindingSourceEx コンポーネントのインスタンスを初期化します。
        /// </summary>
        public BindingSourceExBase()
            : base() {

            // Every constructor creates the registry, so an instance starts with no bound controls
            // whichever base constructor is used.
            _bindInfo = new Dictionary<object, List<BindControlInfo>>();
        }

        /// <summary>
        /// 新規に BindingSourceEx コンポーネントのインスタンスを初期化します。
        /// </summary>
        public BindingSourceExBase(object dataSource, string dataMember)
            : base(dataSource, dataMember) {

            _bindInfo = new Dictionary<object, List<BindControlInfo>>();
        }

        /// <summary>
        /// 新規に BindingSourceEx コンポーネントのインスタンスを初期化します。
        /// </summary>
        public BindingSourceExBase(System.ComponentModel.IContainer container)
            : base(container) {

            _bindInfo = new Dictionary<object, List<BindControlInfo>>();
        }

        /// <summary>
        /// Shorthand that registers the control for both directions, so it takes part in both
        /// ReadValue and WriteValue.
        /// </summary>
        public void AddDataBindControl(
            Control ctrl,
            string dataMember) {

            this.AddDataBindControl(ctrl, dataMember, BindControlInfo.BindActionList.Both);
        }

        /// <summary>
        /// The entry is fully built and the control type checked before _bindInfo is touched, so an
        /// unsupported control throws without leaving a partial registration. The type checks here
        /// and the dispatch in BindValue use the same order, so a control type added to one list
        /// must be added to the other as well.
        /// </summary>
        public void AddDataBindControl(
            Control ctrl,
            string dataMember,
            BindControlInfo.BindActionList bindAction) {

            BindControlInfo info = new BindControlInfo();
            info.BindType = BindControlInfo.BindTypeList.ClassBind;
            info.BindAction = bindAction;
            info.BindControl = ctrl;
            info.MemberName = dataMember;

            if (ctrl is TextBoxExBase) {
                info.PropertyName = "Text";
            } else if (ctrl is ComboBoxExBase) {
                info.PropertyName = "SelectedValue";
            } else if (ctrl is LabelExBase) {
                info.PropertyName = "Text";
            } else if (ctrl is RadioButtonExBase) {
                info.PropertyName = "Checked";
            } else if (ctrl is CheckBoxExBase) {
                info.PropertyName = "Checked";
            } else if (ctrl is DateTimePickerExBase) {
                info.PropertyName = "Text";
            } else if (ctrl is ListBoxExBase) {
                info.PropertyName = "SelectedValue";
                // A list box that is not single-select only gets a warning dialog. The entry is
                // still registered, and BindValueListBox will read or write just SelectedValue.
                if (((ListBoxExBase)ctrl).SelectionMode != SelectionMode.One) {
                    MessageBox.Show("現在、[ SelectionMode = SelectionMode.One ]以外のバインドは対応していません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } else if (ctrl is DateControlExBase) {
                info.PropertyName = "Value";
            } else {
                // Any other control type, including a plain WinForms control, ends registration
                // with an exception that names the control.
                throw new Exception("バインド未対応のコントロールが指定されました → " + ctrl.Name);
            }

            //※.NETバインドの場合は最初に処理を方向を指定する。
            if (info.BindType == BindControlInfo.BindTypeList.DotNetBind) {
                bool isVisible = false;
                if (ctrl.Visible == false) {
                    isVisible = true;
                    ctrl.Visible = true;
                }

                info.SysBinding =
                ctrl.DataBindings.Add(
                    info.PropertyName,
                    this,
                    dataMember,
                    false,
                    DataSourceUpdateMode.Never);
                info.SysBinding.ControlUpdateMode = ControlUpdateMode.Never;

                if (isVisible) {
                    ctrl.Visible = false;
                }
            }

            // Creates the list on the first registration of a control; later registrations for the
            // same control append to it.
            if (_bindInfo.ContainsKey(ctrl) == false) {
                _bindInfo.Add(ctrl, new List<BindControlInfo>());
            }
            _bindInfo[ctrl].Add(info);

        }

        /// <summary>
        /// コンテナ内のコントロールにバインドされているメンバの値を読み取ります。 
        /// </summary>
        /// <param name="grp"></param>
        public void ReadValue(Control grp) {
            // Copies member values from the data source into the registered controls that pass the
            // container test for grp, skipping entries marked EntityWriteOnly.
            this.BindValue(grp, true);
        }

        /// <summary>
        /// コンテナ内のコントロールからデータソースへ設定します。
        /// </summary>
        /// <param name="grp"></param>
        public void WriteValue(Control grp) {
            // Copies control values back into the data source for entries that pass the container
            // test for grp, skipping entries marked EntityReadOnly.
            this.BindValue(grp, false);
        }

        /// <summary>
        /// Shared engine for both directions: isRead true moves values from the data source to the
        /// control, and false moves them from the control to the data source. When two entries
        /// write the same member, the one processed later wins.
        /// </summary>
        private void BindValue(Control grp, bool isRead) {

            foreach (var infoList in _bindInfo.Values) {
                foreach (var info in infoList) {

                    // Only entries for which SharedControl.IsContainer(control, grp) holds are
                    // processed; all others are left untouched in this pass.
                    if (SharedControl.IsContainer(info.BindControl, grp) == false) {
                        continue;
                    }
                    // Direction filter: Both passes both checks, EntityWriteOnly is skipped on
                    // read, and EntityReadOnly is skipped on write.
                    if (isRead == true && info.BindAction == BindControlInfo.BindActionList.EntityWriteOnly) {
                        continue;
                    }
                    if (isRead == false && info.BindAction == BindControlInfo.BindActionList.EntityReadOnly) {
                        continue;
                    }

                    switch (info.BindType) {
                        case BindControlInfo.BindTypeList.DotNetBind:

                            //標準バインドが設定されているコントロールの場合。
                            if (isRead == true) {
                                info.SysBinding.ReadValue();
                            } else {
                                info.SysBinding.WriteValue();
                            }
                            break;
                        // The type checks run in the same order as in AddDataBindControl, so each
                        // control reaches the helper matching the property chosen at registration.
                        case BindControlInfo.BindTypeList.ClassBind:
                            //独自バインドが設定されているコントロールの場合。

                            if (info.BindControl is TextBoxExBase) {
                                this.BindValueText(isRead, info);

                            } else if (info.BindControl is ComboBoxExBase) {
                                this.BindValueCombo(isRead, info);

                            } else if (info.BindControl is LabelExBase) {
                                this.BindValueLabel(isRead, info);

                            } else if (info.BindControl is RadioButtonExBase) {
                                this.BindValueRadioControl(isRead, info);

                            } else if (info.BindControl is CheckBoxExBase) {
                                this.BindValueCheckBoxControl(isRead, info);

                            } else if (info.BindControl is DateTimePickerExBase) {
                                this.BindValueDateTimePickerControl(isRead, info);

                            } else if (info.BindControl is ListBoxExBase) {
                                this.BindValueListBox(isRead, info);

                            } else if (info.BindControl is DateControlExBase) {
                                this.BindValueDateControl(isRead, info);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// The member is read and cast to string before the direction is checked, so a member that
        /// is not a string throws InvalidCastException even on a write.
        /// </summary>
        private void BindValueText(bool isRead, BindControlInfo info) {

            string val = (string)SharedReflection.GetProperty(this.DataSource, info.MemberName);

            TextBoxExBase targetControl = (TextBoxExBase)info.BindControl;
            if (isRead) {
                targetControl.Text = val;
            } else {
                SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.Text);
            }
        }

        /// <summary>
        /// Same exchange as the text box: a string member against the label's Text, with the cast
        /// done before the direction check.
        /// </summary>
        private void BindValueLabel(bool isRead, BindControlInfo info) {

            string val = (string)SharedReflection.GetProperty(this.DataSource, info.MemberName);

            LabelExBase targetControl = (LabelExBase)info.BindControl;
            if (isRead) {
                targetControl.Text = val;
            } else {
                SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.Text);
            }

        }



        /// <summary>
        /// On read the behaviour depends on DropDownStyle. A DropDownList selects val only when
        /// IsValueMember accepts it. The editable styles show val as text only when it is a string,
        /// so a member holding 5 shows an empty box.
        /// </summary>
        private void BindValueCombo(bool isRead, BindControlInfo info) {

            object val = SharedReflection.GetProperty(this.DataSource, info.MemberName);

            ComboBoxExBase targetControl = (ComboBoxExBase)info.BindControl;

            if (isRead) {

                if (targetControl.DropDownStyle == ComboBoxStyle.DropDownList) {
                    if (targetControl.IsValueMember(val)) {
                        targetControl.SelectedValue = val;
                    } else {
                        if (targetControl.DropDownStyle != ComboBoxStyle.DropDownList) {
                            targetControl.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(val);
                        }
                        // Leaves the list with no selection when val is not one of its values,
                        // instead of keeping the previous item.
                        if (targetControl.SelectedIndex != -1) {
                            targetControl.SelectedIndex = -1;
                        }
                    }
                } else {
                    if ((val != null) && (val is string)) {
                        targetControl.Text = (string)val;
                    } else {
                        targetControl.Text = "";
                    }
                }

            } else {
                if (targetControl.DropDownStyle == ComboBoxStyle.DropDownList) {
                    // A DropDownList with nothing selected writes an empty string rather than
                    // null, so the member ends up as "" after such a write.
                    if (targetControl.SelectedValue == null) {
                        SharedReflection.SetProperty(this.DataSource, info.MemberName, "");
                    } else {
                        SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.SelectedValue);
                    }
                } else {
                    // The editable styles write the typed text whether or not it matches an item.
                    SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.Text);
                }
            }
        }



        /// <summary>
        /// The binding depends on the button's bindMode; any mode value other than the two handled
        /// here does nothing.
        /// </summary>
        private void BindValueRadioControl(bool isRead, BindControlInfo info) {
            RadioButtonExBase rdo = (RadioButtonExBase)info.BindControl;
            
            switch (rdo.bindMode) {
                case RadioButtonExBase.BindModeList.SingleBind:
                    if (isRead) {
                        // SingleBind maps a bool member straight to Checked; unboxing a null or
                        // non-bool member throws.
                        bool val = (bool)SharedReflection.GetProperty(this.DataSource, info.MemberName);
                        rdo.Checked = val;

                    } else {
                        SharedReflection.SetProperty(this.DataSource, info.MemberName, rdo.Checked);
                    }
                    break;

                case RadioButtonExBase.BindModeList.GroupKeyBind:

                    if (isRead) {
                        string val = (string)SharedReflection.GetProperty(this.DataSource, info.MemberName);
                        // GroupKeyBind treats null as "" on both sides. With BindKey "A" the
                        // button is checked only when the member is "A", and a null BindKey
                        // matches a null or empty member.
                        if ((rdo.BindKey ?? "") == (val ?? "")) {
                            rdo.Checked = true;
                        } else {
                            rdo.Checked = false;
                        }
                    } else {
                        // Only a checked button writes its BindKey. When several buttons share one
                        // member, the checked one sets it, and if none is checked the member keeps
                        // its earlier value.
                        if (rdo.Checked) {
                            SharedReflection.SetProperty(this.DataSource, info.MemberName, rdo.BindKey);
                        }
                    }
                    break;
            }
        }

        private void BindValueCheckBoxControl(bool isRead, BindControlInfo info) {
            CheckBoxExBase chk = (CheckBoxExBase)info.BindControl;
            if (isRead) {
                // Unboxing to bool throws if the member is null or not a bool.
                bool val = (bool)SharedReflection.GetProperty(this.DataSource, info.MemberName);
                chk.Checked = val;
            } else {
                SharedReflection.SetProperty(this.DataSource, info.MemberName, chk.Checked);
            }
        }

        /// <summary>
        /// The member is a string exchanged with the picker's Text, and it is cast before the
        /// direction check, as in the text binding.
        /// </summary>
        private void BindValueDateTimePickerControl(bool isRead, BindControlInfo info) {

            string val = (string)SharedReflection.GetProperty(this.DataSource, info.MemberName);

            DateTimePickerExBase targetControl = (DateTimePickerExBase)info.BindControl;
            if (isRead) {
                targetControl.Text = val;
            } else {
                SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.Text);
            }

        }

        /// <summary>
        /// The member is kept as an untyped object, so a value of any type can be compared against
        /// the list's values.
        /// </summary>
        private void BindValueListBox(bool isRead, BindControlInfo info) {
            
            object val = SharedReflection.GetProperty(this.DataSource, info.MemberName);

            ListBoxExBase lb = (ListBoxExBase)info.BindControl;
            if (isRead) {
                // Clearing first means that a value IsValueMember rejects leaves no item selected
                // rather than the earlier one.
                lb.ClearSelected();
                if (lb.IsValueMember(val)) {
                    lb.SelectedValue = val;
                }
            } else {
                // Writes SelectedValue as is, which can be null when nothing is selected; the
                // combo box path writes "" in that case instead.
                SharedReflection.SetProperty(this.DataSource, info.MemberName, lb.SelectedValue);
            }
        }

        /// <summary>
        /// The date control's Value is exchanged as a string with the member, cast before the
        /// direction check.
        /// </summary>
        private void BindValueDateControl(bool isRead, BindControlInfo info) {

            string val = (string)SharedReflection.GetProperty(this.DataSource, info.MemberName);

            DateControlExBase targetControl = (DateControlExBase)info.BindControl;

            if (isRead) {
                targetControl.Value = val;
            } else {
                SharedReflection.SetProperty(this.DataSource, info.MemberName, targetControl.Value);
            }

        }

    }

}
