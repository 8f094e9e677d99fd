/*
 * An empty BasePanel subclass; all of its panel behavior comes from BasePanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFrame_ShareSystemWindowGet : BasePanel
{

}
