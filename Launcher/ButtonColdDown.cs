/*
 * Shows a countdown on a Button after a successful click and keeps the button non-interactable
 * until the countdown ends. A click asks UseCall whether to start; StartColdDown swaps the label
 * for the cooldown text and disables the button, and Update counts the time and then restores
 * both.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ButtonColdDown : MonoBehaviour
{
    /// <summary>
    /// 按钮原始文字
    /// </summary>
    public TextMeshProUGUI buttonText;

    /// <summary>
    /// 冷却文字
    /// </summary>
    public TextMeshProUGUI ColdText;

    /// <summary>
    /// 显示的冷却文字文本
    /// </summary>
    public string text;

    /// <summary>
    /// 冷却总时间
    /// </summary>
    public float ColdTime;

    /// <summary>
    /// 计时器
    /// </summary>
    public float time;

    /// <summary>
    /// 是否在冷却中
    /// </summary>
    public bool isCold;

    /// <summary>
    /// 点击能否冷却
    /// </summary>
    public Func<bool> UseCall;



    private void Awake()
    {
        // A click does nothing while UseCall is null; a false return leaves the button ready.
        gameObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            if (UseCall != null)
            {
                if (UseCall())
                    StartColdDown();
            }
        });
    }


    public void StartColdDown()
    {

        buttonText.gameObject.SetActive(false);
        ColdText.gameObject.SetActive(true);
        // The text field is a format string whose {0} receives the remaining whole seconds.
        ColdText.text = string.Format(text, Mathf.CeilToInt(ColdTime));
        time = 0;
        isCold = true;

        gameObject.GetComponent<Button>().interactable = false;
    }


    // Update is called once per frame
    void Update()
    {

        if (!isCold) return;

        time += Time.deltaTime;
        // Remaining seconds are rounded up: with ColdTime 5 and 1.2 s elapsed it shows 4.
        ColdText.text = string.Format(text, (Mathf.CeilToInt(ColdTime - time)).ToString());
        // The final frame's text may show 0 or less, but it is hidden in the same frame.
        if (time >= ColdTime)
        {
            time = 0;
            isCold = false;


            ColdText.gameObject.SetActive(false);
            buttonText.gameObject.SetActive(true);

            gameObject.GetComponent<Button>().interactable = true;
        }
    }
}
