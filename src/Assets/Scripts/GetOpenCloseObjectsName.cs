/*
 * Maps a level id and a clickable object's name to a fixed name string, covering 26 exact pairs
 * across nine level ids. The pairs are tested one after another in nested ifs, and the first match
 * returns. Comparisons are exact and case-sensitive, so "C00L00A" and "C00L00" are separate cases.
 * Any pair not listed, including a null level or object name, falls through to an empty string.
 */
using UnityEngine;
public class GetOpenCloseObjectsName : MonoBehaviour
{
	public string GetName(string currentLevel, string objectName)
	{
		// Each condition is true unless both the level and the object name match, so a match takes
		// the else branch; C00L00 with Opened_00 returns the violin close name.
		if ((currentLevel != "C00L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
		{
			if ((currentLevel != "C00L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
			{
				// For levels C00L02 to C02L02, an Opened object gets the close name and a Closed
				// object gets the open name.
				if ((currentLevel != "C00L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
				{
					if ((currentLevel != "C00L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
					{
						if ((currentLevel != "C01L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
						{
							if ((currentLevel != "C01L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
							{
								if ((currentLevel != "C01L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
								{
									if ((currentLevel != "C01L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
									{
										if ((currentLevel != "C02L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
										{
											if ((currentLevel != "C02L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
											{
												// C02L02 has three object pairs: _00 maps to the
												// helmet names, and both _01 and _02 map to the same
												// tomb names.
												if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
												{
													if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
													{
														if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_01")))
														{
															if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_01")))
															{
																if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_02")))
																{
																	if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_02")))
																	{
																		// C00L00A pairs _00 with drawer _01 names and _01
																		// with drawer _02 names, still Opened to close.
																		if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Opened_00")))
																		{
																			if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Closed_00")))
																			{
																				if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Opened_01")))
																				{
																					if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Closed_01")))
																					{
																						// CP00L00 returns names starting P00L00, without the
																						// C.
																						if ((currentLevel != "CP00L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
																						{
																							if ((currentLevel != "CP00L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
																							{
																								// CP00L02 reverses the pattern: Opened gets the open
																								// name and Closed the close name, for both the
																								// closet door and the secret door.
																								if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
																								{
																									if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
																									{
																										if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Opened_01")))
																										{
																											if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Closed_01")))
																											{
																												// Reached by any unmatched pair, including null
																												// inputs, since null compares unequal to every level
																												// id.
																												return string.Empty;
																											}
																											else
																											{
																												return "P00L02_fx_secretdoor_close";
																											}
																										}
																										else
																										{
																											return "P00L02_fx_secretdoor_open";
																										}
																									}
																									else
																									{
																										return "P00L02_fx_closetdoor_close";
																									}
																								}
																								else
																								{
																									return "P00L02_fx_closetdoor_open";
																								}
																							}
																							else
																							{
																								return "P00L00_fx_door_open";
																							}
																						}
																						else
																						{
																							return "P00L00_fx_door_close";
																						}
																					}
																					else
																					{
																						return "C00L00A_fx_drawer_open_02";
																					}
																				}
																				else
																				{
																					return "C00L00A_fx_drawer_close_02";
																				}
																			}
																			else
																			{
																				// The logged word is the opposite of the returned
																				// name.
																				Debug.Log("close");
																				return "C00L00A_fx_drawer_open_01";
																			}
																		}
																		else
																		{
																			Debug.Log("open");
																			return "C00L00A_fx_drawer_close_01";
																		}
																	}
																	else
																	{
																		return "C02L02_fx_tomb_open";
																	}
																}
																else
																{
																	return "C02L02_fx_tomb_close";
																}
															}
															else
															{
																return "C02L02_fx_tomb_open";
															}
														}
														else
														{
															return "C02L02_fx_tomb_close";
														}
													}
													else
													{
														return "C02L02_fx_helmet_open";
													}
												}
												else
												{
													return "C02L02_fx_helmet_close";
												}
											}
											else
											{
												return "C02L00_fx_trunk_open";
											}
										}
										else
										{
											return "C02L00_fx_trunk_close";
										}
									}
									else
									{
										return "C01L02_fx_toolbox_open";
									}
								}
								else
								{
									return "C01L02_fx_toolbox_close";
								}
							}
							else
							{
								return "C01L00_fx_stove_open";
							}
						}
						else
						{
							return "C01L00_fx_stove_close";
						}
					}
					else
					{
						return "C00L02_fx_car_door_open";
					}
				}
				else
				{
					return "C00L02_fx_car_door_close";
				}
			}
			else
			{
				return "C00L00_fx_violin_open";
			}
		}
		else
		{
			return "C00L00_fx_violin_close";
		}
	}
}
