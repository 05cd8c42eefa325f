/*
 * Every frame, shows the equipped skin's localized description in a UI Text, or clears the Text
 * when no skin is equipped.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;



    public class DescriptionLoader : MonoBehaviour
    {
        [SerializeField]
        Text descriptionText;

        void Update()
        {
            descriptionText.text = (skinDataHolder.Equipped != null) ? LanguageManager.Instance.GetTextValue(skinDataHolder.Equipped.description) : string.Empty;
        }

    }
