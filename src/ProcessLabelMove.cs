/*
 * Cycles a Text label through Content plus one, two and three dots, one step every 0.25 s.
 */
using UnityEngine;
using UnityEngine.UI;

//加动态符号
public class ProcessLabelMove : MonoBehaviour {

    public string Content = "";
    Text label;
    int count;

	void Awake() {
        label = transform.GetComponent<Text>();
	}

    void Start()
    {
        InvokeRepeating("LabelRun", 0.0f, 0.25f);
    }

    void LabelRun()
    {
        switch (count)
        {
            case 0:
                label.text = Content + ".";
                break;
            case 1:
                label.text = Content + "..";
                break;
            case 2:
                label.text = Content + "...";
                break;
        }
		// When count is 3 no case matches, so the three dots stay for an extra 0.25 s before count
		// resets to 0.
		if (count++ == 3) {
            count = 0;
		}
    }
}
