/*
 * Builds a property panel at runtime from a view model. SetViewModel clears previously generated
 * rows, sets the title, then makes one label and one control per property item, followed by one
 * button per operation item, all cloned from the template prefabs onto 22-pixel rows. Each control
 * is wired both ways: UI events write into the item's Value, and the item's OnValueChanged pushes
 * the value back into the control. Separately, Update keeps the first lab object on the "Operable"
 * layer in selectedObj, which TurnLeft, TurnRight and buttonFuYuan then act on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class ElecDevPropertyPanel_S : MonoBehaviour{
    public GameObject TempletText;
    public GameObject TempletInputField;
    public GameObject TempletToggle;
    public GameObject TempletDropdown;
    public GameObject TempletSlider;
    public GameObject TempletButton;
    ElectricsDevicePropertyPanel propPaneViewModel;
    private LabObject selectedObj;

    // Use this for initialization
    void Start()
    {
        // Unity objects convert to false when unassigned or destroyed, so this is true only if all
        // six templates are set; otherwise Start only logs a warning.
        bool b = TempletSlider && TempletButton && TempletText && TempletInputField && TempletToggle && TempletDropdown;
        if (!b)
        {
            Debug.LogWarning("false");
            return;
        }
    }


    private void OnDown()
    {
        // Sets a static flag shared through Lab3D; nothing in this class resets it.
        Lab3D.isMouseCtrlButton = true; 
    }

    public void SetViewModel(ElectricsDevicePropertyPanel viewModel)
    {
        propPaneViewModel = viewModel;
        // Children 0 to 2 are kept as the panel's fixed parts, and every later child is a row left
        // by an earlier call. For example, with 7 children, indexes 6, 5, 4 and 3 are destroyed.
        // Destroy is deferred to the end of the frame, so the old rows still exist while the new
        // ones are added.
        int last = transform.childCount - 1;
        for(int i=last; i > 2;i--)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        transform.Find("GUI_RectBg/TitleDes/TitleTextModify").GetComponent<Text>().text = propPaneViewModel.Title;
        // The label and the control share row index i, so they sit on the same line. An item of
        // any other type creates nothing but still uses up its index, which leaves an empty row.
        for (int i = 0; i < propPaneViewModel.PropertyItems.Count; i++)
        {
            ElecPropertyItem item = propPaneViewModel.PropertyItems[i];
            if(item is ElecPropertyItemDropdown)
            {
                CreateUIText(item.Name, i);
                CreateUIDropdown((ElecPropertyItemDropdown)item, i);
            }
            else if(item is ElecPropertyItemSliderFloat)
            {
                CreateUIText(item.Name, i);
                CreateUISlider((ElecPropertyItemSliderFloat)item, i);
            }
            else if(item is ElecPropertyItemToggle)
            {
                CreateUIText(item.Name, i);
                CreateUIToggle((ElecPropertyItemToggle)item, i);
            }
            else if (item is ElecPropertyItemInputFloat )
            {
                CreateUIText(item.Name, i);
                CreateUIInputField((ElecPropertyItemInputFloat)item, i);
            }
        }
        // Buttons continue the row numbering after the properties, so with 3 property items the
        // first button goes on row 3.
        int count = propPaneViewModel.PropertyItems.Count;
        for(int j=0;j< propPaneViewModel.OperationItems.Count;j++)
        {
            ElecOperationItem item = propPaneViewModel.OperationItems[j];
            CreateUIButton(item, j+ count);
        }
    }

    private void Update()
    {
        // Keeps the first object found on the Operable layer. An exception, such as from a null
        // entry or a destroyed game object, skips to the next entry. If nothing matches,
        // selectedObj keeps whatever it held before, which may be null.
        foreach (LabObject obj in Lab3D.labObjs)
        {
            try
            {
                if (obj.gmeObj.layer == LayerMask.NameToLayer("Operable"))
                {
                    selectedObj = obj;
                    break;
                }


            }
            catch (System.Exception)
            {
                continue;
            }

        }
    }

    public void TurnLeft()
    {
        // Adds 90 degrees about Y. Unity normalizes stored angles, so 300 plus 90 reads back as
        // 30.
        Vector3 objAngle = selectedObj.gmeObj.transform.localEulerAngles;

        objAngle += new Vector3(0, 90, 0);

        selectedObj.gmeObj.transform.localEulerAngles = objAngle;
    }

    public void TurnRight()
    {
        Vector3 objAngle = selectedObj.gmeObj.transform.localEulerAngles;

        objAngle += new Vector3(0, -90, 0);

        selectedObj.gmeObj.transform.localEulerAngles = objAngle;
    }

    public void buttonFuYuan()
    {
        // If the selected object has a child at this path, the object is looked up again by name
        // and sent OnOpenLight. GameObject.Find returns the first active object with that name,
        // which need not be the selected one if names repeat.
        string prefabName = selectedObj.gmeObj.transform.name;
        if (selectedObj.gmeObj.transform.Find("GUI_guangxiantijiandengguan_guangguan") != null)
        {
            GameObject.Find(prefabName).SendMessageUpwards("OnOpenLight");
        }
    }

    private void CreateUIText(string text, int num)
    {
        GameObject prefabText = Instantiate(TempletText);
        prefabText.transform.SetParent(transform);

        RectTransform tf = prefabText.GetComponent<RectTransform>();

        tf.localScale = new Vector3(1, 1, 1);
        tf.pivot = new Vector2(0, 1);
        tf.sizeDelta = new Vector2(106, 22);
        tf.anchorMin = new Vector2(0, 1);
        tf.anchorMax = new Vector2(0, 1);
        // Rows are anchored to the top-left corner: x is 2 and y is -26 - num*22, so row 0 sits at
        // -26 and row 2 at -70. The 106-wide label ends at x = 108, where the control column
        // starts.
        tf.anchoredPosition3D = new Vector3(2, -26 - num * 22, 0);
        Text task_text = prefabText.GetComponent<Text>();
        task_text.text = text;
    }

    private void CreateUIInputField(ElecPropertyItemInputFloat item, int num)
    {
        GameObject prefabField = Instantiate(TempletInputField);
        prefabField.transform.SetParent(transform);

        RectTransform tf1 = prefabField.GetComponent<RectTransform>();

        tf1.localScale = new Vector3(1, 1, 1);
        tf1.pivot = new Vector2(0, 1);
        tf1.sizeDelta = new Vector2(90, 22);
        tf1.anchorMin = new Vector2(0, 1);
        tf1.anchorMax = new Vector2(0, 1);
        tf1.anchoredPosition3D = new Vector3(108, -26 - num * 22, 0);

        InputField inputf = prefabField.GetComponent<InputField>();
        {
            var s_item = item;
            var s_Field = inputf;
            s_Field.interactable = s_item.Editable;
            s_Field.text = s_item.Value.ToString();
            // Text is committed only when editing ends. If it does not parse, for example "abc",
            // the field is reset to the item's current value. float.TryParse uses the current
            // culture.
            inputf.onEndEdit.AddListener((str) => { float res; if (float.TryParse(str, out res)) { s_item.Value = res; } else { s_Field.text = s_item.Value.ToString(); } });
            // The item holds this handler and it is never removed. Unity's destroyed-object
            // equality makes the null check stop updates once SetViewModel has destroyed this
            // field.
            s_item.OnValueChanged += () => { if (s_Field == null) return; s_Field.text = s_item.Value.ToString(); };
        }
    }

    private void CreateUIToggle(ElecPropertyItemToggle item, int num)
    {
        GameObject prefabTog = Instantiate(TempletToggle);
        prefabTog.transform.SetParent(transform);

        RectTransform tf1 = prefabTog.GetComponent<RectTransform>();

        tf1.localScale = new Vector3(1, 1, 1);
        tf1.pivot = new Vector2(0, 1);
        tf1.sizeDelta = new Vector2(90, 22);
        tf1.anchorMin = new Vector2(0, 1);
        tf1.anchorMax = new Vector2(0, 1);
        tf1.anchoredPosition3D = new Vector3(108, -26 - num * 22, 0);

        Toggle tog = prefabTog.GetComponent<Toggle>();

        {
            var s_item = item;
            var s_Tog = tog;
            s_Tog.interactable = s_item.Editable;
            s_Tog.isOn = s_item.Value;
            tog.onValueChanged.AddListener((boo) => { s_item.Value = boo; });
            // The control is assigned only when it differs from the item, so a change coming from
            // the item does not go back through onValueChanged and rewrite Value again.
            s_item.OnValueChanged += () => { if (s_Tog == null) return; if(s_Tog.isOn != s_item.Value)s_Tog.isOn = s_item.Value; };
        }
    }

    private void CreateUISlider(ElecPropertyItemSliderFloat item, int num)
    {
        GameObject prefabSli = Instantiate(TempletSlider);
        prefabSli.transform.SetParent(transform);

        RectTransform tf1 = prefabSli.GetComponent<RectTransform>();

        tf1.localScale = new Vector3(1, 1, 1);
        tf1.pivot = new Vector2(0, 1);
        tf1.sizeDelta = new Vector2(90, 22);
        tf1.anchorMin = new Vector2(0, 1);
        tf1.anchorMax = new Vector2(0, 1);
        tf1.anchoredPosition3D = new Vector3(108, -26 - num * 22, 0);

        Slider slider = prefabSli.GetComponent<Slider>();
        {
            var s_Slider = slider;
            var s_item = item;
            s_Slider.interactable = s_item.Editable;
            // The range is set before value, so the slider clamps the item's value into ValueMin
            // to ValueMax.
            s_Slider.minValue = s_item.ValueMin;
            s_Slider.maxValue = s_item.ValueMax;
            s_Slider.value = s_item.Value;
            s_Slider.wholeNumbers = s_item.WholeNumbers;
            slider.onValueChanged.AddListener((value) => { s_item.Value = value; });
            s_item.OnValueChanged += () => { if (s_Slider == null) return; if (s_Slider.value != s_item.Value) s_Slider.value = s_item.Value; };
        }
    }

    private void CreateUIDropdown(ElecPropertyItemDropdown item, int num)
    {
        GameObject prefabSli = Instantiate(TempletDropdown);
        prefabSli.transform.SetParent(transform);

        RectTransform tf1 = prefabSli.GetComponent<RectTransform>();

        tf1.localScale = new Vector3(1, 1, 1);
        tf1.pivot = new Vector2(0, 1);
        tf1.sizeDelta = new Vector2(90, 22);
        tf1.anchorMin = new Vector2(0, 1);
        tf1.anchorMax = new Vector2(0, 1);
        tf1.anchoredPosition3D = new Vector3(108, -26 - num * 22, 0);

        Dropdown dropdown = prefabSli.GetComponent<Dropdown>();
        {
            var s_Dropdown = dropdown;
            var s_item = item;
            s_Dropdown.interactable = s_item.Editable;
            string[] op = s_item.Options;
            // Options are appended to any the template dropdown already contains.
            for (int i = 0; i < op.Length; i++)
            {
                string _str = op[i];
                s_Dropdown.options.Add(new Dropdown.OptionData(_str));
            }
            // The selection is the option whose text equals the item's Value. FindIndex returns -1
            // when none matches.
            int index = s_Dropdown.options.FindIndex((a) => { return a.text.Equals(s_item.Value); });
            s_Dropdown.value = index;
            s_Dropdown.Select();
            s_Dropdown.RefreshShownValue();
            // The selected index is turned back into its option text, because the item stores the
            // text rather than the index.
            dropdown.onValueChanged.AddListener((value) => { s_item.Value = s_Dropdown.options[value].text; });
            s_item.OnValueChanged += () =>
            {
                if (s_Dropdown == null) return;
                // The item's new text is looked up again among the options, and the control
                // changes only if its index differs.
                int res = s_Dropdown.options.FindIndex((a) => { return a.text.Equals(s_item.Value); });
                if (s_Dropdown.value != res)
                {
                    s_Dropdown.value = res;
                    if (s_Dropdown != null)
                    {
                        // The caption is written straight to the child "Label", next to the
                        // RefreshShownValue used at creation.
                        s_Dropdown.transform.Find("Label").GetComponent<Text>().text = s_Dropdown.options[res].text;
                    }
                }
            };
        }
    }

    private void CreateUIButton(ElecOperationItem item, int num)
    {
        GameObject prefabBtn = Instantiate(TempletButton);
        prefabBtn.transform.SetParent(transform);

        RectTransform tf1 = prefabBtn.GetComponent<RectTransform>();

        tf1.localScale = new Vector3(1, 1, 1);
        tf1.pivot = new Vector2(0, 1);
        tf1.sizeDelta = new Vector2(196, 22);
        tf1.anchorMin = new Vector2(0, 1);
        tf1.anchorMax = new Vector2(0, 1);
        // A button spans both columns: it is 196 wide from x = 2, so it ends at 198, the same edge
        // as the controls (108 + 90).
        tf1.anchoredPosition3D = new Vector3(2, -26 - num * 22, 0);

        Text text = prefabBtn.GetComponentInChildren<Text>();
        Button btn = prefabBtn.GetComponent<Button>();

        {
            var s_item = item;
            text.text = s_item.Caption;
            // Caption and interactable state are read once at creation. Later changes to the item
            // do not reach the button.
            btn.interactable = s_item.IsEnable;
            // A click runs the item's action and nothing else; the panel itself is not rebuilt.
            btn.onClick.AddListener(() => { s_item.ExecuteAction(); });
        }

    }

}
