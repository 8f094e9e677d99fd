/*
 * Inherits all of WithdrawBtn's behavior unchanged, as a separate component type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
public class WithdrawBtn_20 : WithdrawBtn
{
}
