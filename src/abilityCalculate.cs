/*
 * Holds fixed stat constants and turns a character level and a per-stat level into stat values and
 * an experience cap. Each stat is basic + level * upgrade constant + stat level * Lv constant, and
 * the get...LvConstant methods expose that last step.
 */
using UnityEngine;

public class abilityCalculate : MonoBehaviour {
	
	private int maxExp;
	
	private int basicVIT;
	private int VITUpgradeConstant;
	private int VITLvConstant;
	
	private int basicSTR;
	private int STRUpgradeConstant;
	private int STRLvConstant;
	
	private int basicDEX;
	private int DEXUpgradeConstant;
	private int DEXLvConstant;
	
	private int basicAGI;
	private int AGIUpgradeConstant;
	private int AGILvConstant;
	
	public abilityCalculate () {
		
		basicVIT=2000;
		VITUpgradeConstant=200;
		VITLvConstant=100;
		
		basicSTR=300;
		STRUpgradeConstant=20;
		STRLvConstant=6;
		
		basicDEX=220;
		DEXUpgradeConstant=16;
		DEXLvConstant=4;
		
		basicAGI=300;
		AGIUpgradeConstant=5;
		AGILvConstant=2;
		
		
	}
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual int getVITLvConstant () {
		
		return VITLvConstant;
		
	}
	
	public virtual int getSTRLvConstant () {
		
		return STRLvConstant;
	
	}
	
	public virtual int getDEXLvConstant () {
		
		return DEXLvConstant;
		
	}
	
	public virtual int getAGILvConstant () {
		
		return AGILvConstant;
		
	}
	
	/// <summary>
	/// Level 15 gives 15 * 150 * 1.5 = 3375 and level 25 gives 6375; levels above 49 return 99999.
	/// Because the first branch takes every level up to 10, level 0 returns 0 and a negative level
	/// returns a negative cap. The result is also kept in the maxExp field, overwritten on each
	/// call.
	/// </summary>
	public virtual int calculateMaxExp (int inputLv) {
	   	
	   	if(inputLv<=10)//1,2,...,10
	   	{
		   	maxExp=inputLv * 150;
			
	   	}
	   	else if(inputLv>=11&&inputLv<=20)//11,12,...,20
	   	{
		   	maxExp=(int)(inputLv * 150 * 1.5f);
			
	   	}  
	   	else if(inputLv>=21&&inputLv<=30)//21,22,...,30
	   	{
		   	maxExp=(int)(inputLv * 150 * 1.7f);
			
	   	}    	
	   	else if(inputLv>=31&&inputLv<=40)//31,32,...,40
	   	{
		   	maxExp=inputLv * 150 * 2;
			
	   	}
	   	else if(inputLv>=41&&inputLv<=49)//41,42,...,49
	   	{
		   	maxExp=inputLv * 150 *2;
			
	   	}   
	   	else
	   	{
		   	if(inputLv>49)
		   	{
			   	maxExp=99999;
		   	}
		   	else
		   	{
			   	maxExp=0;
		   	}
			
	   	}
	   	
   	   return maxExp;
	   
	}
	
	public virtual int calculateVITValue (int inputLv,int inputVITLv) {
		
		// For example, level 5 with VIT level 3 gives 2000 + 5 * 200 + 100 * 3 = 3300.
		var VITValue=basicVIT+inputLv*VITUpgradeConstant+VITLvConstant*inputVITLv;
		return VITValue;
	
	}
	public virtual int calculateSTRValue (int inputLv,int inputSTRLv) {
		
		var STRValue=basicSTR+inputLv*STRUpgradeConstant+STRLvConstant*inputSTRLv;
		return STRValue;
	
	}
	public virtual int calculateDEXValue (int inputLv,int inputDEXLv) {
		
		var DEXValue=basicDEX+inputLv*DEXUpgradeConstant+DEXLvConstant*inputDEXLv;
		return DEXValue;
	}


	public virtual int calculateAGIValue (int inputLv,int inputAGILv) {
		
		var AGIValue=basicAGI+inputLv*AGIUpgradeConstant+AGILvConstant*inputAGILv;
		return AGIValue;
	}
}
