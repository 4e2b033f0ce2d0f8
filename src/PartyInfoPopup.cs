/*
 * Keeps one slot per label type and sets a UILabel's text from the UI text table. Start fills
 * labels with nulls, one for each enum value before MaxPartyInfoLabel. InitLabel then finds each
 * child named "Label_" plus the enum name, for example Label_PartyInfo_1_1. UpdateLabel stops
 * without change when the label object, the text or the UILabel component is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyInfoPopup : MonoBehaviour
{
	
	public enum PartyInfoLabelType
	{
		PartyInfo_1_1, PartyInfo_1_2,
		PartyInfo_2_1, PartyInfo_2_2,
		PartyInfo_3_1,
		PartyInfo_4_1,
		PartyInfo_Name,
		PartyInfoCreateMethod,
		MaxPartyInfoLabel,
	};
	
	
	/// <summary>
	/// Both lists are indexed by the enum's integer value.
	/// </summary>
	List<GameObject> labels;
	List<eUIText> texts;
	
	// Use this for initialization
	void Start ()
	{
		labels = new List<GameObject>();
		
		for(int i = 0; i < (int)PartyInfoLabelType.MaxPartyInfoLabel; i++)
		{
			labels.Add(null);
		}
		
		texts = new List<eUIText>();
	}
	
	
	
	void InitLabel()
	{
		for(PartyInfoLabelType i = PartyInfoLabelType.PartyInfo_1_1; i < PartyInfoLabelType.MaxPartyInfoLabel; ++i)
		{
			string name = "Label_"+i;
			labels[(int)i] = Global.UtilFunction.GetChild(gameObject, name);
		}
	}	
	
	void UpdateLabel(PartyInfoLabelType type)
	{		
		GameObject go = GetLabel(type);
		if(null == go)	return;
		
		string message = GetLabelText(type);
		if(null == message)	return;
		
		UILabel label = go.GetComponent<UILabel>();
		if(null == label)	return;
		
		label.text = message;
	}
	
	GameObject GetLabel(PartyInfoLabelType type)
	{
		return labels[(int)type];
	}
	
	string GetLabelText(PartyInfoLabelType type)
	{
		string message = null;
		
		// texts is read with the same enum index as labels; a missing table entry yields null,
		// which UpdateLabel treats as nothing to show.
		QDataUIText uiText = Global.GameDataMgr.FindUIText(texts[(int)type]);
		if(null != uiText)
		{
			message = uiText.Context;
		}
		
		return message;
	}

	// Update is called once per frame
	void Update()
	{
	}
}
