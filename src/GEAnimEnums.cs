/*
 * Enums for GUI animation settings: screen alignment, easing curve, whether a move affects an
 * object, its children or both, and where move-in paths start and move-out paths end.
 */
using UnityEngine;

public enum eAlignment
{
   Current = 0,
   TopLeft = 1,
   TopCenter = 2,
   TopRight = 3,
   LeftCenter = 4,
   Center = 5,
   RightCenter = 6,
   BottomLeft = 7,
   BottomCenter = 8,
   BottomRight = 9,
}

/// <summary>
/// Values are explicit, and Unity stores enum fields as these numbers, so renumbering changes saved
/// settings.
/// </summary>
public enum eEaseType
{
   InQuad = 0,
   OutQuad = 1,
   InOutQuad = 2,
   InCubic = 3,
   OutCubic = 4,
   InOutCubic = 5,
   InQuart = 6,
   OutQuart = 7,
   InOutQuart = 8,
   InQuint = 9,
   OutQuint = 10,
   InOutQuint = 11,
   InSine = 12,
   OutSine = 13,
   InOutSine = 14,
   InExpo = 15,
   OutExpo = 16,
   InOutExpo = 17,
   InCirc = 18,
   OutCirc = 19,
   InOutCirc = 20,
   linear = 21,
   spring = 22,
   InBounce = 23,
   OutBounce = 24,
   InOutBounce = 25,
   InBack = 26,
   OutBack = 27,
   InOutBack = 28,
   InElastic = 29,
   OutElastic = 30,
   InOutElastic = 31,
}

/// <summary>
/// OptionsController and WeaponSelectBuy pass SelfAndChildren to MoveIn and MoveOut.
/// </summary>
public enum eGUIMove
{
   Self = 0,
   Children = 1,
   SelfAndChildren = 2,
}

public enum ePosMoveIn
{
   From_ParentPosition = 0,
   From_SpecificPosition = 1,
   From_UpperScreenEdge = 2,
   From_LeftScreenEdge = 3,
   From_RightScreenEdge = 4,
   From_BottomScreenEdge = 5,
   From_UpperLeft = 6,
   From_UpperCenter = 7,
   From_UpperRight = 8,
   From_LeftCenter = 9,
   From_Center = 10,
   From_RightCenter = 11,
   From_BottomLeft = 12,
   From_BottomCenter = 13,
   From_BottomRight = 14,
   From_CurrentPos = 15,
}

public enum ePosMoveOut
{
   /// <summary>
   /// Each To_ member has the same number as the From_ member in ePosMoveIn naming the same place,
   /// from 0 to 15.
   /// </summary>
   To_ParentPosition = 0,
   To_SpecificPosition = 1,
   To_UpperScreenEdge = 2,
   To_LeftScreenEdge = 3,
   To_RightScreenEdge = 4,
   To_BottomScreenEdge = 5,
   To_UpperLeft = 6,
   To_UpperCenter = 7,
   To_UpperRight = 8,
   To_LeftCenter = 9,
   To_Center = 10,
   To_RightCenter = 11,
   To_BottomLeft = 12,
   To_BottomCenter = 13,
   To_BottomRight = 14,
   To_CurrentPos = 15,
}
