/*
 * Holds the data for an electrics property panel: a title, a list of property items and a list of
 * operation items. An operation item runs its OnAction subscribers only while IsEnable is true.
 * Each property item type derives from ElecPropertyItem, and its Value setter calls
 * NotifyValueChanged, which invokes OnValueChanged. The float input drops out-of-range values, the
 * slider clamps them, and the toggle and dropdown store any value. Every setter notifies, even
 * when the value was rejected or did not change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ElectricsDevicePropertyPanel
{
    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// 属性项目
    /// </summary>
    public List<ElecPropertyItem> PropertyItems { get; private set; }
    /// <summary>
    /// 操作项目
    /// </summary>
    public List<ElecOperationItem> OperationItems { get; private set; }

    /// <summary>
    /// The lists are created here and have private setters, so Add and Remove never meet a null
    /// list and callers cannot swap it.
    /// </summary>
    public ElectricsDevicePropertyPanel() {
        PropertyItems = new List<ElecPropertyItem>();
        OperationItems = new List<ElecOperationItem>();
    }

    /// <summary>
    /// A null or empty array does nothing, while duplicates and null elements are added as given.
    /// </summary>
    public void AddPropertyItems(params ElecPropertyItem[] items) {
        if (items == null||items.Length == 0)
            return;
        foreach (var item in items) {
            PropertyItems.Add(item);
        }
    }

    /// <summary>
    /// List.Remove deletes only the first match for each element, and items that are not in the
    /// list are skipped.
    /// </summary>
    public void RemovePropertyItems(params ElecPropertyItem[] items) {
        if (items == null)
            return;
        foreach (var item in items) {
            PropertyItems.Remove(item);
        }
    }
}

/// <summary>
/// 属性操作项
/// </summary>
public class ElecOperationItem
{
    /// <summary>
    /// 标题
    /// </summary>
    public string Caption { get; set; }
    /// <summary>
    /// 激活状态
    /// </summary>
    public bool IsEnable { get; set; }
    /// <summary>
    /// 操作项
    /// </summary>
    public event System.Action OnAction;
    /// <summary>
    /// 执行操作项
    /// </summary>
    public void ExecuteAction()
    {
        // A disabled item or one with no subscribers does nothing and gives no signal.
        if (IsEnable && OnAction != null)
        {
            OnAction();
        }
    }
}

/// <summary>
/// 仿真组件基础的属性项
/// </summary>
public abstract class ElecPropertyItem
{
    /// <summary>
    /// 项目名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 是否可编辑，如果为真则编辑面板中可以执行操作
    /// </summary>
    public bool Editable { get; set; }
    /// <summary>
    /// 当属性值改变时
    /// </summary>
    public System.Action OnValueChanged;
    /// <summary>
    /// 在派生类中使用这个方法递送值改变通知,如果目标为空则不发出通知
    /// </summary>
    protected void NotifyValueChanged()
    {
        if (this.OnValueChanged != null)
        {
            this.OnValueChanged();
        }
    }
}

public class ElecPropertyItemInputFloat:ElecPropertyItem {
    private float _mix;
    private float _max;
    private bool _mixClosed;
    private bool _maxClosed;
    private float _value;
    /// <summary>
    /// The two flags decide whether the _mix and _max bounds are inclusive, and the starting value
    /// is stored without being checked against them.
    /// </summary>
    public ElecPropertyItemInputFloat(float value, float mix, bool mixClosed, float max, bool maxClosed) {
        _value = value;
        _mix = mix;
        _mixClosed = mixClosed;
        _max = max;
        _maxClosed = maxClosed;
    }
    public float Value {
        get { return _value; }
        set { 
            bool flag = true;
            // With _mix 0 open and _max 10 closed, 0 is rejected, 10 is kept and 10.5 is rejected,
            // and a rejected value leaves the old one in place but still fires the notification.
            flag &= _mixClosed ? value >= _mix : value > _mix;
            if (flag) {
                flag &= _maxClosed ? value <= _max : value < _max;
            }
            if (flag) {
                _value = value;
            }
            NotifyValueChanged();
        }
    }
}
public class ElecPropertyItemToggle:ElecPropertyItem {
    private bool _value;
    public ElecPropertyItemToggle(bool value) {
        _value = value;
    }
    public bool Value {
        get { return _value; }
        set {
            _value = value;
            NotifyValueChanged();
        }
    }
}

public class ElecPropertyItemSliderFloat:ElecPropertyItem {
    private float _value;
    public float Value {
        get { return _value; }
        set {
            // Out-of-range input is clamped rather than dropped, so with ValueMin 0 and ValueMax 1
            // a value of 1.5 stores 1.
            if (value < ValueMin) {
                _value = ValueMin;
            } else if (value > ValueMax) {
                _value = ValueMax;
            } else {
                _value = value;
            }
            NotifyValueChanged();
        }
    }

    public float ValueMin {
        get;
        private set;
    }

    public float ValueMax {
        get;
        private set;
    }
    /// <summary>
    /// 是否只使用整数
    /// </summary>
    public bool WholeNumbers {
        get;
        private set;
    }

}

/// <summary>
/// 属性下拉框
/// </summary>
public class ElecPropertyItemDropdown : ElecPropertyItem
{
    private string _value;//设置值


    private string[] _options;

    public ElecPropertyItemDropdown(string value, string[] options)
    {
        // The value is not checked against the options, and the array reference is kept as passed.
        _value = value;
        _options = options;
    }
    /// <summary>
    /// 当前值
    /// </summary>
    public string Value
    {
        get
        {
            return _value;
        }
        set
        {
            // Any string is accepted here, including null or one that is not in Options.
            _value = value;
            NotifyValueChanged();
        }
    }

    /// <summary>
    /// 所有选项
    /// </summary>
    public string[] Options
    {
        get
        {
            return _options;
        }
        private set
        {
            _options = value;
        }
    }
}
