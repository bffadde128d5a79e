#pragma warning disable 0108

#if UNITY_EDITOR || UNITY_STANDALONE_WIN || UNITY_STANDALONE_OSX || UNITY_STANDALONE_LINUX || UNITY_WEBPLAYER
using UnityEngine;
using System;
using System.Collections.Generic;
#else

using UnityEngine;
using System;
using System.Collections.Generic;

#endif




public class PlanetEnemyManager:FNode
{
	private static PlanetEnemyManager instance;
	
	public float skipper = 0f;
	public float skipMax = 60f;
	
	List<Enemy> enemies;
	
	
	
	public PlanetEnemyManager ()
	{
		enemies = new List<Enemy>();
	}
	
	public static void newPlanet()
	{
		if(instance != null)
		{
		}
		
		instance = new PlanetEnemyManager();
	}
	
	
	public static bool OkToTUpdate()
	{
		if(instance == null)
			return true;
		
		if(instance.skipper >= instance.skipMax)
			return true;
		
		return false;
	}
	
	public static List<Enemy> GetAllEnemies()
	{
		if(instance == null || instance.enemies == null)
			return new List<Enemy>();
		
		return instance.enemies;
	}
	
	public static void clear()
	{
		if(instance != null)
		{

			instance.clearit();
			instance = null;
		}
	}
	
	void clearit()
	{
		for(int i = 0; i < enemies.Count; i ++)
		{
			enemies[i].RemoveFromContainer();
			enemies[i].RemoveAllChildren();
		}
		
		enemies.Clear();
	}
	
	public static bool active()
	{
		if(instance == null)
			return false;
		
		return true;
	}
	
	
	public void addEnemyToList(Enemy enemy)
	{
		enemies.Add(enemy);
	}
	
	public static void addEnemyToTheList(Enemy enemy)
	{
		instance.addEnemyToList(enemy);
	}
	
	public static void checkEnemyCollision(Crewmen crewman)
	{
		instance.enemyCollision(crewman);
	}
	
	public void enemyCollision(Crewmen crewman)
	{
		for(int i = 0; i < enemies.Count; i ++)
		{
			if(crewman.hurt == false && enemies[i].boundingBox().CheckIntersect(crewman.boundingBox()))
			{
				crewman.gotHit(1f,enemies[i].GetPosition());
			}
		}
	}
	
	public static void checkCrewmaGuardAIagainstEnemies(Crewmen player)
	{
		instance.checkCrewmenGuardAgainstEnemies(player);
	}
	
	public void checkCrewmenGuardAgainstEnemies(Crewmen player)
	{
		player.isAttacking = false;
		player.unshoot();
		
		for(int i = 0; i < enemies.Count; i ++)
		{
			float dist = Mathf.Abs (enemies[i].y - player.y);
			
			if(player.getGun().okToFire() &&
			   dist <= 16f &&
			   player.isVectorWithinGunRadius(enemies[i].GetPosition()) &&
			   !PlanetManager.getLevel().area.map.hasWallBetweenPoints(
				new Vector2(player.x,player.y+4f),
					new Vector2(enemies[i].x,enemies[i].y+4),
					PlanetManager.getLevel().area.obstacles))
			{
				if(enemies[i].x > player.x)
				{
					player.faceRight();
				}
				else
				{
					player.faceLeft();
				}
				
				
				player.itemToUse = enemies[i].id;
				player.isAttacking = true;
				player.shootGun(player.container);
				player.itemToUse = string.Empty;
				player.isAttacking = false;
			}
		}
	}
	
	public static void CheckIfTargetingEnemy(Crewmen player)
	{
		instance.CheckEnemyTargeting(player);
	}
	
	public void CheckEnemyTargeting(Crewmen playa)
	{
		if(MouseManager.useRight() == true)
		{
			for(int i = 0; i < enemies.Count; i ++)
			{
				Enemy enemy = enemies[i];
				
				
				Rect cachedRect = enemy.FullyADJboundingBox();
				if(cachedRect.Contains (enemy.container.GetLocalMousePosition()) == true && playa.isSelected == true)
				{
					
					for(int j = 0; j < CrewmenManager.getSelectedCrewmen().Count; j ++)
					{
						Crewmen player = CrewmenManager.getSelectedCrewmen()[j];
						
						if(player.isVectorWithinGunRadius(enemy.GetPosition()) == true)
						{
							if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(
								new Vector2(player.x,player.y+8f),
									new Vector2(enemy.x,enemy.y+8),
									PlanetManager.getLevel().area.obstacles) == false)
							{
								
								FXObject selecty = new FXObject();
								selecty.CallSelectAttack();
								enemy.AddChild(selecty);
								SpecialFX.runSpecialEffect(selecty);
								
								CRSoundManager.playSoundEffect("courseset");
								
								player.clearUsing();
								player.clearPath();
								player.stopAll();
								player.itemToUse = enemy.id;
								player.target = enemy;
								player.isAttacking = true;
								player.hasMoveCommand = true;
								
								if(enemy.x > player.x)
								{
									player.faceRight();
								}
								else
								{
									player.faceLeft();
								}
								MouseManager.registerRightUsed();
							}
							else
							{
								
							}
						}
						else
						{
							MouseManager.registerRightUsed();
							if(player.isAttacking == false)
							{
								if(player.IsNinja() == true && enemy.onGround == true)
								if(UnityEngine.Random.Range(0, 100) > 90)
								{
									Vector2 yo = new Vector2(enemy.x,enemy.y - enemy.height/2f);
									player.desiredPosition = yo;
									player.desiredPosition.y += player.height;
									player.xspeed = 0f;
									player.xspeed = 0f;
									
									for(int k = 0; k < 10; k ++)
									{
										
										SpecialFX.generateSmokePuff(
											player.GetPosition(),
											new Vector2(player.x + UnityEngine.Random.Range(-16,16),player.y + 16),
											1f,
											enemy.container,
											0f,
											0f,
											null);
									}
								}
								
								CRSoundManager.playSoundEffect("courseset");
								
								FXObject selecty = new FXObject();
								selecty.CallSelectAttack();
								enemy.AddChild(selecty);
								SpecialFX.runSpecialEffect(selecty);
								
								
								
								player.clearUsing();
								player.clearPath();
								player.stopAll();
										
								if(enemy.isGiant() == false)
									player.addPathPoint(enemy.GetPosition());
								else
									player.addPathPoint(new Vector2(enemy.x, enemy.y-enemy.height/2f +4f));
								
								player.hasMoveCommand = true;
								player.isAttacking = true;
								player.target = enemy;
								player.itemToUse = enemy.id;
								player.needsPath = true;
							}
						}
					}
				}
			}
		}
	}
	
	public void attackAI(Enemy bot)
	{
		
		bool usedRight = false;
		
		if(PauseManager.tacticalPause == false)
		{
			if(bot.dashesToPlayer == true)
			{
				if(bot.y < -bot.height ||
					bot.x < 0f-8f ||
					bot.x > PlanetManager.getLevel().area.map.mapWidth+32f)
				{
					
					if(bot.spawnPoint != Vector2.zero)
						bot.setTotallyAtPosition(bot.spawnPoint);
					else
					{
						bot.y = 64f;
						bot.x = PlanetManager.getLevel().area.map.mapWidth/2f;
						bot.desiredPosition = bot.GetPosition();
					}
					
					
					for(int i = 0; i < 10; i ++)
					{

						
						SpecialFX.generateSmokePuff(
							bot.GetPosition(),
							new Vector2(bot.x + UnityEngine.Random.Range(-16,16),bot.y + 16),
							1f,
							bot.container,
							0f,
							0f,
							null);
					}
				}
			}
			
			if(bot.target != null)
			if(bot.target.getHealth () <= 0)
				bot.target = null;
			
			
			bot.search -= 1f * SettingsManager.modspeed * Time.deltaTime;
			if(bot.search <= 0f)
			{
				bot.target = null;
				bot.search = bot.searchOG;
			}
			
			CRactor target = null;
			
			if(bot.target != null)
				target = bot.target;
			else if(bot.itemToUse != string.Empty)
			{
				target = CrewmenManager.getCrewmanById(bot.itemToUse);
				if(target != null)
					bot.target = target;
				
			}
			
			if(target != null && target.getHealth() <= 0f)
			{
				bot.itemToUse = string.Empty;
				bot.target = null;
				return;
			}
			
			if(bot.canstealth == true)
			{
				if(bot.hurt == false && bot.isAttacking == false)
				{
					if(bot.alpha > 0.1f)
					{
						bot.alpha = 0.08f;
					}
				}
			}
			
			if(bot.canstealth == true)
			{
				if(bot.hurt == false && bot.isAttacking == true && bot.alpha < 1f)
				{
					bot.alpha = 1f;
				}
			}
			
			//force retreat
			if(bot.itemToUse != string.Empty &&
				bot.runsAtHalfHealth == true &&
			   bot.getHealth() <= bot.GetHpOriginal()/2f)
			{
				
				if(target == null && bot.attacksAllies == true)
				{
					target = getEnemyById(bot.itemToUse);
				}
				
				if(target != null)
				{
					if(target.x > bot.x)
					{
						bot.moveBackward = true;
						bot.moveForward = false;
						bot.xspeed = -bot.runSpeed;
					}
					else
					{
						bot.moveForward = true;
						bot.moveBackward = false;
						bot.xspeed = bot.runSpeed;
					}
				}
				
				bot.isAttacking = false;
				bot.itemToUse = string.Empty;
				return;
			}
			else
			{
				//bot standing around
				if (bot.wanders == true && bot.isAttacking == false && bot.itemToUse == string.Empty)
				{	
					if(bot.miscCooldown > 0 && bot.AIencounteredwall == false)
					{
						
						bot.miscCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
						if(bot.miscCooldown <= 0)
						{

							bot.moveForward = false;
							bot.moveBackward = false;

							bot.xspeed = 0;
							bot.miscCooldown = UnityEngine.Random.Range(5,15);
							bot.AIencounteredwall = false;
							int dice = UnityEngine.Random.Range (0,100);
							if(dice > 50)
								bot.moveForward = true;
							else
								bot.moveBackward = true;
						}
					}
					else
					{
						bot.moveForward = false;
						bot.moveBackward = false;
						bot.xspeed = 0;
						bot.miscCooldown = UnityEngine.Random.Range(5,15);
						bot.AIencounteredwall = false;
						int randomMove = UnityEngine.Random.Range(0,99);
						if(randomMove <= 33)
							bot.moveForward = true;
						else if(randomMove > 33 && randomMove < 66)
							bot.moveBackward = true;
						else if(randomMove > 66)
						{}
						
						
					}
				}
			}
			
			if(bot.isAttacking == true)
			{
				if(bot.helpsAllies == true && bot.helpRange > 0f)
				{
					bot.helpSignal -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
					if(bot.helpSignal <= 0)
					{
						bot.helpSignal = 6f;
						foreach(Enemy cachedenemy in enemies)
						{
							float dist = Vector2.Distance(bot.GetPosition(), cachedenemy.GetPosition());
							if(dist <= cachedenemy.helpRange)
							{
								if(cachedenemy.isAttacking == false)
								{
									if(cachedenemy.race == bot.race)
									{
										cachedenemy.itemToUse = bot.itemToUse;
										cachedenemy.isAttacking = true;
										
										if(cachedenemy.x > bot.x)
										{
											cachedenemy.xspeed = -cachedenemy.runSpeed;
											cachedenemy.moveBackward = true;
											cachedenemy.moveForward = false;
										}
										else
										{
											cachedenemy.xspeed = cachedenemy.runSpeed;
											cachedenemy.moveBackward = false;
											cachedenemy.moveForward = true;
										}
									}
								}
							}
						}
					}
				}
			}
			
			if(bot.swapsAnger == true)
			{
				if(bot.canShoot == true && bot.currentColor() != Color.red)
					bot.setColor(Color.red);
				else if(bot.canShoot == false && bot.currentColor() != Color.white)
					bot.setColor(Color.white);
				
				int dice = UnityEngine.Random.Range(0, 3000);
				if(dice == 2262)
				{
					if(bot.canShoot == true)
						bot.canShoot = false;
					else
						bot.canShoot = true;
				}
				
			}
			
			if(bot.container != null)
			{
				if(bot.getGun() != null)
				{
					bot.updateGun(PlanetManager.getLevel().area.map,PlanetManager.getLevel().area.obstacles);
					if(bot.getGun().currentAmmo < bot.getGun().maxAmmo)
					{
						bot.getGun().currentAmmo = bot.getGun().maxAmmo;
					}
				
					if(bot.usesSecondaryWeapon == true)
					{
						bot.miscCooldown -= 0.1f *SettingsManager.modspeed * Time.deltaTime;
						if(bot.miscCooldown <= 0)
						{
							bot.miscCooldown = bot.swapOG;
							bot.swapWeapons();
						}
					}
					
				}
			
				if(bot.isAttacking == true)
				{
					if(bot.miscCooldown > 0f)
					{
						bot.miscCooldown -= 0.1f * SettingsManager.modspeed* Time.deltaTime;
					}
				
					if(bot.defiesGravity == false)
					{
						bot.isAttacking = false;
						
						if(bot.AIencounteredwall == true  || bot.hitLockedDoor == true)
							bot.itemToUse = string.Empty;
					}
					
					
				}
			
				if(bot.itemToUse != string.Empty || target != null)
				{
					CRactor actore = target;
					if(actore == null && bot.attacksAllies == true)
					{
						actore = getEnemyById(bot.itemToUse);
					}
				
					if(bot.AIencounteredwall == true  || bot.hitLockedDoor == true)
					{
						bot.itemToUse = string.Empty;
						actore = null;
					}
				
					if(bot.dashesToPlayer == true && bot.miscCooldown <= 0f)
					{
						//find a crewman nearby to dash to
						
						List<Crewmen> averageManArray = new List<Crewmen>() ;
						
						for(int j = 0; j < CrewmenManager.getAllCrewmen().Count; j ++)
						{
							if(CrewmenManager.getCrewmanByIndex(j) != actore)
							if(CrewmenManager.getCrewmanByIndex(j).container == bot.container)
							if(Mathf.Abs(CrewmenManager.getCrewmanByIndex(j).y - bot.y) < 8f)
							if(Mathf.Abs(CrewmenManager.getCrewmanByIndex(j).x - (bot.x)) <= 128)
							{
								averageManArray.Add(CrewmenManager.getCrewmanByIndex(j));
							}
						}
						
						bool foundCrewman = false;
						if(averageManArray.Count > 0)
						{
							int index = UnityEngine.Random.Range(0, averageManArray.Count);
							if(averageManArray[index] != null)
							{
								foundCrewman = true;
								actore = averageManArray[index];
							}
							
						}
						
						if(foundCrewman == true)
						if(actore.currentTile != null)
						{
							bot.miscCooldown = bot.miscCooldownOG;
				
							FXObject flasha = new FXObject();
							
							for(int i = 0; i < 10; i ++)
							{
								SpecialFX.generateSmokePuff(
									bot.GetPosition(),
									new Vector2(bot.x + UnityEngine.Random.Range(-16,16),bot.y + 16),
									1f,
									bot.container,
									0f,
									0f,
									null);
							}
							
							
							Vector2 targetPos = actore.currentTile.GetPosition();
							targetPos.y += 1f + bot.height/2f;
							
							TMXTile cachedTargetTile = PlanetManager.getLevel().area.map.getATileFromVector2(new Vector2(targetPos.x - 16f, targetPos.y),PlanetManager.getLevel().area.obstacles);
							TMXTile cachedTargetTile2 = PlanetManager.getLevel().area.map.getATileFromVector2(new Vector2(targetPos.x + 16f, targetPos.y),PlanetManager.getLevel().area.obstacles);
							if(cachedTargetTile != null)
							{
								targetPos.x = cachedTargetTile.x + 1f + bot.width/2f;
							}
							else if(cachedTargetTile2 != null)
							{
								targetPos.x = cachedTargetTile2.x - 1f - bot.width/2f;
							}
							
							bot.yspeed = 0;
							bot.xspeed = 0;
							
							bot.setTotallyAtPosition(targetPos);
							
							return;
						}
					}
					if(actore != null)
					{
					
						float dist = Mathf.Abs(actore.y - bot.y);
					
						if(bot.isGiant())
						{
							float realy = bot.y - bot.height/2f + 4f;
							dist = Mathf.Abs (actore.y - realy);
						}
						
						if(bot.defiesGravity == true)
							dist = 0f;
					
						if(bot.AIencounteredwall == false && bot.hitLockedDoor == false && bot.isVectorWithinGunRadius(actore.GetPosition()) && dist < 15f)
						{
							
							bot.isAttacking = true;
							
							if(bot.onGround == false && bot.jumpsAtPlayer == true)
							{
								bot.isAttacking = false;
								bot.itemToUse = string.Empty;
							}
						}
						else
						{
							bot.isAttacking = false;
							bot.itemToUse = string.Empty;
						}
					
					}
					else
					{
						bot.isAttacking = false;
						bot.pleasePunch = false;
						bot.itemToUse = string.Empty;
					}
				}
				
				HandleAttacksAllies(bot);
			}
		}
		
		//crewsearch
		for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i ++)
		{
			Crewmen player = CrewmenManager.getAllCrewmen()[i];
			if(player.getHealth() <= 0 )
				continue;
			
			if(player.container != PlanetManager.getLevel().area.map)
				continue;

			float dist = Vector2.Distance(player.GetPosition(), bot.GetPosition());
			if(PauseManager.tacticalPause == false)
			{
				if(bot.AIencounteredwall == true || bot.hitLockedDoor == true)
					dist += 400f;
				
				bot.checkBulletsForCollision(player);
			}
			if(PauseManager.tacticalPause == false && bot.canShoot == true)
			{
				//not close enough, attacking ended
				if(dist > bot.getGun().range && dist > bot.Awareness)
				{
					continue;
				}
			
				if(bot.canChase == true  && bot.AIencounteredwall == false && bot.hitLockedDoor == false)
				{
					if(bot.itemToUse == string.Empty)
					{
						float itemDist = Vector2.Distance(player.GetPosition(), bot.GetPosition());
					
						if(bot.defiesGravity == true && player.y > bot.y)
						{
							itemDist = 99999f;
						}
						else
						{
							itemDist = Mathf.Abs(player.x - bot.x);

						
							Vector2 adjustmentForBotY = new Vector2(bot.x,bot.y - bot.height/2f);
							Vector2 adjustmentForPlayerY = new Vector2(player.x,player.y - player.height/2f);
							
							if(Mathf.Abs (adjustmentForBotY.y - adjustmentForPlayerY.y) > 8f  && bot.defiesGravity == false)
							{
								itemDist += 500f;
							}
						
							if(itemDist <= bot.Awareness)
							{
								
								float test = 4f;
								if(bot.defiesGravity == true)
									test = -4f;
								
								if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(
									new Vector2(player.x,player.y+4f),
										new Vector2(bot.x,bot.y+test),
										PlanetManager.getLevel().area.obstacles))
									continue;
							
								if(player.y < bot.y && bot.defiesGravity == true && bot.onGround == false)
								{
									bot.yspeed = -bot.runSpeed;
								}
							
								if(bot.jumpsAtPlayer == false)
								{
									if(player.x > bot.x)
									{
										bot.xspeed = bot.runSpeed;
										bot.moveForward = true;
										bot.moveBackward = false;
									}
									else
									{
										bot.xspeed = -bot.runSpeed;
										bot.moveBackward = true;
										bot.moveForward = false;
									}
								}
								else
								{
									if(bot.onGround == false)
									{
										if(player.x > bot.x)
										{
											bot.xspeed = bot.runSpeed;
											bot.moveForward = true;
											bot.moveBackward = false;
										}
										else
										{
											bot.xspeed = -bot.runSpeed;
											bot.moveBackward = true;
											bot.moveForward = false;
										}
									}
									else
									{}
							
							
									bot.jump();
								}
							
								bot.itemToUse = player.id;
							}
						}
						
						if(bot.itemToUse == string.Empty && bot.moveForward == false && bot.moveBackward == false)
						{
							bot.moveBackward = true;
						}
					}
					else if(bot.itemToUse == player.id)
					{
						float dist2 = Mathf.Abs(player.x - bot.x);
						
						if(bot.dashesToPlayer == true)
						{
							dist2 = 2f;
						}
						
						if(dist2 <= bot.Awareness && dist2 < bot.getGun().range)
						{
							if(player.y < bot.y && bot.defiesGravity == true  && bot.onGround == false)
							{
								bot.yspeed = -bot.runSpeed;
							}
						
							if(player.x > bot.x)
							{
								bot.xspeed = bot.runSpeed;
								bot.moveForward = true;
								bot.moveBackward = false;
							}
							else
							{
								bot.xspeed = -bot.runSpeed;
								bot.moveBackward = true;
								bot.moveForward = false;
							}
						}
						else
						{
							bot.itemToUse = string.Empty;
							bot.isAttacking = false;
						}
					}
				
				}
			
			
			
			
				if(bot.canChase == true)
				{
					if(bot.moveForward == true || bot.moveBackward == true)
					{
						bool forgetMode = false;
						if(bot.itemToUse == player.id)
						{
							float forgetDist = Mathf.Abs(bot.x - player.x);
							if(forgetDist > bot.Awareness)
								forgetMode = true;
						}
						
						if(forgetMode == true)
						{
							if(bot.fliesIdle == false)
							{
								bot.moveForward = false;
								bot.moveBackward = false;
								bot.xspeed = 0f;
							}
							bot.itemToUse = string.Empty;
							bot.isAttacking = false;
						}
					}
				}

				float dist3 = Mathf.Abs(player.y - bot.y);
					
				if(bot.isGiant())
				{
					float realy = bot.y - bot.height/2f + 4f;
					dist3 = Mathf.Abs (player.y - realy);
				}
				if(bot.defiesGravity == true)
					dist3 = 0f;
			
				if(bot.AIencounteredwall == false  && bot.hitLockedDoor == false && bot.isVectorWithinGunRadius(player.GetPosition()) && dist3 <= 16f)
				{
					bot.isAttacking = true;
					
					if(bot.getGun().okToFire() == true)
					{
						if(bot.x < player.x)
							bot.faceRight();
						else
							bot.faceLeft();
				
						bot.itemToUse = player.id;
						bot.shootGun(PlanetManager.getLevel().area.map);
				
						if(player.offScreenEmote == null)
						{
							player.offScreenEmote = new OffscreenEmote();
							bot.container.AddChild(player.offScreenEmote);
						}
						
						player.offScreenEmote.showAttacking();
						
						bool fightsBack = false;
						if(player.getPathCount() <= 0 || player.goAndHarvest == true)
						{
							fightsBack = true;
						}
				
						if(player.isAttacking == false && fightsBack == true)
						{
							player.clearAI();
							player.clearUsing();
							player.clearPath();
							player.clearTempSprites();
							player.stopAll();
							player.isAttacking = true;
							player.itemToUse = bot.id;
							player.hitCeilingCounter = 0;
						}
				
						bot.resetFireAnimaCOOldown();
				
				
						if(bot.singleSprite != null)
							bot.singleSprite.shootagun();
						else
						{
							bot.torso.shootagun();
							bot.legs.standing();
							bot.head.standing();
							if(bot.headpeice != null)
								bot.headpeice.standing();
							if(bot.chestpeice != null)
								bot.chestpeice.shootagun();
							if(bot.leggings != null)
								bot.leggings.standing();
						}
					}
				}
				
			
			}
		}
		
		if(usedRight == true)
			MouseManager.registerRightUsed();
	}
	
	
	public void updateit(TMXMap map)
	{
		if(skipper < skipMax)
		{
			skipper += 1f * SettingsManager.modspeed * Time.deltaTime;
			
			return;
		}
		
		List<Enemy> deadenemies = null;
		
		for(int i = 0; i < enemies.Count; i ++)
		{	
			Enemy bot = enemies[i];
			
			if(bot.getHealth() > 0)
			{
				if(PlanetManager.getLevel().isLastLevel == true)
				{
					if(bot.user == "finale2")
					{
						Enemy newEnemy = new CrazyGeneral();
						newEnemy.setTotallyAtPosition(bot.GetPosition());
						newEnemy.desiredPosition.y += 16f;
						newEnemy.y += 16f;
						newEnemy.sortZ = 6f;
					
						bot.container.AddChild(newEnemy);
					
						addEnemyToTheList(newEnemy);
						bot.RemoveAllChildren();
						bot.RemoveFromContainer();
					
						FXObject yo = new FXObject();
						yo.callLevelUpEffect();
						yo.x = newEnemy.x;
						yo.y = newEnemy.y;
						newEnemy.container.AddChild(yo);
						SpecialFX.runSpecialEffect(yo);
					
						FXObject yo2 = new FXObject();
						yo2.callLevelUpEffect();
						yo2.x = newEnemy.x;
						yo2.y = newEnemy.y +16f;
						newEnemy.container.AddChild(yo2);
						SpecialFX.runSpecialEffect(yo2);
					
						SpecialFX.generateExplosions(newEnemy.GetPosition(), newEnemy.container,1f,16f);
					
						newEnemy.yspeed = 8f;
					
						foreach(Crewmen crewman in CrewmenManager.getAllCrewmen())
						{
							if(crewman.container ==	newEnemy.container)
							{
								SpecialFX.generateExplosions(Vector2.zero,crewman,1f,16f);
								crewman.addKnockBack(new Vector2(newEnemy.x,newEnemy.y),20f);
							}
						}
						
						TextAlertManager.newHUDdetailstring("The General has evolved");
					
						newEnemy.id = "finalefinal";
					
						enemies.RemoveAt(i);
					
						return;
					}
				
					else if(bot.user == "finale4")
					{
						bot.id = "itsover";
						bot.isObjective = true;
						bot.setHealth(bot.GetHpOriginal());
						bot.user = string.Empty;
						
						FXObject yo = new FXObject();
						yo.callHealEffect();
						bot.AddChild(yo);
						SpecialFX.runSpecialEffect(yo);
					
						bot.getGun().power = 0.1f;
						bot.dashesToPlayer = false;
					
						for(int j = 0; j < 8; j ++)
						{
							Enemy newEnemy = new Abductor();
							newEnemy.canChase = false;
							newEnemy.getGun().power = 0.1f;
							Vector2 nextPos = new Vector2(815f + (j*16f), 296f);
							newEnemy.setTotallyAtPosition(nextPos);
							PlanetManager.getLevel().area.map.AddChild(newEnemy);
							newEnemy.sortZ = 6f;
							
							enemies.Add(newEnemy);
						}
						
						PlanetManager.getLevel().lastLevelCounter = 25f;
						return;
					}
				}
		
				Rect cachedRect = bot.FullyADJboundingBox();
			
				if(cachedRect.Contains (bot.container.GetLocalMousePosition()) == true)
				{
					MouseManager.attackCursors();
					if(Input.GetMouseButtonUp(0) == true)
					{
						TextAlertManager.newHUDdetailstring(bot.detailString);
					}
				}
			
				//onscreen boundingbox test
				if(bot.x < 0f || bot.x > PlanetManager.getLevel().area.map.mapWidth)
				{
					bot.AIencounteredwall = true;
				}
			
				if(PauseManager.tacticalPause == false)
					bot.updater();
				attackAI(bot);
				if(bot.looksAround == true)
				{
					if(bot.isLookingAround == false)
					{
						if(bot.isAttacking == false)
						{
							bot.lookAroundCounter -= 1f * SettingsManager.modspeed * Time.deltaTime;
							if(bot.lookAroundCounter <= 0f)
							{
								bot.isLookingAround = true;
								bot.lookAroundCounter = bot.looksAroundCounterOG;
								if(bot.GetSX() == 1)
								{
									bot.faceRight();
								}
								else
								{
									bot.faceLeft();
								}
							}
						}
					}
					else
					{
						if(bot.isAttacking == false)
						{
							bot.xspeed = 0f;
						
							if(bot.yspeed > 0f)
								bot.yspeed = 0f;
						
							bot.lookAroundCounter -= 1f * SettingsManager.modspeed * Time.deltaTime;
							if(bot.lookAroundCounter <= 0f)
							{
								
								int flippy = UnityEngine.Random.Range(0, 100);
								if(flippy > 50)
								{
									bot.lookAroundCounter = bot.looksAroundCounterOG/2f;
							
									if(bot.GetSX() == 1)
									{
										
										bot.faceRight();
									}
									else
									{
										
										bot.faceLeft();
									}
								}
								else
								{
									bot.isLookingAround = false;
									bot.lookAroundCounter = bot.looksAroundCounterOG*2f + UnityEngine.Random.Range(0, 120);
								}
							}
						}
					}
				}
			
		
				if(PauseManager.tacticalPause == false)
				{
					if(bot.shield != null && container != null)
					{
						bot.shield.Update(this.container);
					}
				}
			
				if(PauseManager.tacticalPause == false)
				{
					if(bot.onCeiling == false  && bot.defiesGravity == true && bot.itemToUse == string.Empty && bot.fliesIdle == false)
					{
						bot.yspeed = bot.runSpeed;
						if(bot.onGround == true)
							bot.yspeed += 2f;
						bot.run();
					}
					else if(bot.onCeiling == true && bot.defiesGravity == true  && bot.itemToUse == string.Empty)
					{
						if(bot.idlesWithRunAnim == false ||  bot.livesOnCeiling == true)
							bot.stand();
						else
							bot.run();
					}
		
					bot.applyKnockBack();
					bot.updateConditions();
		
					bot.Animate();
				}	
				
				HandlePops(bot);
					
				if(PauseManager.tacticalPause == false)
				{
					if(bot.isGiant() == false)
						PlanetManager.getLevel().checkAndResolveMapCollision(bot);
					else
						PlanetManager.getLevel().checkAndResolveHugeEnemyCollision(bot);
					
					if(bot.avoidsLedges == true)
					{
						PlanetManager.getLevel().checkAndResolveHIDDENMapCollision(bot);
					}
				
				
					PlanetManager.getLevel().checkActorAgainstDoors(bot);
				
					if(bot.fliesIdle == true)
					{
						
						
						if(bot.y + bot.height/2f >= map.mapHeight)
						{
							if(bot.miscFloat > 0)
							{
								bot.miscFloat = bot.miscFloat * -1f;
							}
							
							bot.desiredPosition.y = map.mapHeight - bot.height/2f - 2f;
						}
						if(bot.y < 0f)
						{
							bot.AIencounteredwall = true;
						}
						
						if(bot.y > map.mapWidth)
						{
							bot.AIencounteredwall = true;
						}
					}
				}
				
				//moving around
				bot.SetAtDesiredPosition();
			}
			else
			{
				bot.target = null;
			
				if(bot.id == "finale")
				{
					bot.setHealth(1);
				
					return;
				}
			
				if(PlanetManager.getLevel().area.objectiveIsToKill() == true || PlanetManager.getLevel().area.objectiveIsGeneric == true)
				{
					if(bot.id == PlanetManager.getLevel().area.objectiveIsKill || bot.isObjective == true)
					{
						PlanetManager.getLevel().objectiveCurrent ++;
					}
				
				}
				
				string sound = "deadsmall";
				
				FXObject boom = new FXObject();
				if(bot.width * bot.height < 16*16*2)
				{
					boom.CallSmallDeadExplode();
					for(int j= 0; j < 4; j ++)
						SpecialFX.GenerateSpark(bot.GetPosition(), bot.container,2f,false,null);
				
				}
				else if(bot.width * bot.height == 16*16*2)
				{
					boom.CallMediumDeadExplode();
					sound = "deadmedium";
					for(int j= 0; j < 8; j ++)
						SpecialFX.GenerateSpark(bot.GetPosition(), bot.container,2f,false,null);
				}
				else if(bot.width * bot.height > 16*16*4)
				{
					boom.CallMediumDeadExplode();
					sound = "deadbig";
					SpecialFX.generateExplosions(bot.GetPosition(), bot.container,bot.width/16f,bot.width);
					for(int j= 0; j < 16; j ++)
						SpecialFX.GenerateSpark(bot.GetPosition(), bot.container,2f,false,null);
				}
				
				if(PlanetManager.getLevel().isPositionWithinCamera(bot.GetPosition()))
					CRSoundManager.playSoundEffect(sound);
				else
					CRSoundManager.playSoundEffectMOD(sound, -0.2f);
				
				boom.x = bot.x;
				boom.y = bot.y;
				bot.container.AddChild(boom);
			
				if(bot.detailString == "A mysterious and powerful abductor.")
				{
					SteamConnector.SetAchievements("achievement_11");
				}
				else if(bot.detailString == "The latest model of ground assault vehicles from the United Human Colonies.")
				{
					SteamConnector.SetAchievements("achievement_22");
				}
				
				int randomExplode = 25;
				if(bot.isTall())
				{
					randomExplode += 15;
				}
				else if (bot.isGiant())
				{
					randomExplode = 100;
				}
				
				int explodeDice = UnityEngine.Random.Range(0, 100);
				if(explodeDice <= randomExplode)
				{
					SpecialFX.generateExplosions(bot.GetPosition(), bot.container,4f,bot.width);
				}
				SpecialFX.runSpecialEffect(boom);
				if(deadenemies == null)
					deadenemies = new List<Enemy>();
				deadenemies.Add(bot);
			
				foreach(DroppableItem drop in bot.getForSureDrops())
				{
					map.AddChild(drop);
					
					TMXobject drop2 = new TMXobject();
					drop2.type = "dropItem";
					drop2.name = drop.saveString;
					
					drop.tmxobject = drop2;
					
					drop.desiredPosition.x = bot.x;
					drop.desiredPosition.y = bot.y+8f;
					
					drop.x = bot.x;
					drop.y = bot.y+8f;
					drop.sortZ = 4f;
				
					PlanetManager.getLevel().area.dropItems.Add(drop);
					
					foreach(Crewmen crewa in CrewmenManager.getAllCrewmen())
					{
						if(crewa.container == drop.container)
						{
							drop.CancelExplode();
							drop.setTotallyAtPosition(crewa.GetPosition());
							break;
						}
					}
				}
			
				if(bot.splits == null)
				{
					PlanetManager.getLevel().generateCoinsAtPos(
						boom.GetPosition(),
						bot.debrisAmount,
						bot.quality);
				
					int diceRoll = UnityEngine.Random.Range (0,100);
					if(diceRoll > 80)
					{
						PlanetManager.getLevel().generateRandomItemsAtPos(boom.GetPosition());
					}
				}
				else
				{
				
					for(int j = 0; j < bot.splits.Count; j ++)
					{
						
						Enemy newEnemy = EnemyCreator.createEnemyByString(bot.splits[j]);
						
						newEnemy.setTotallyAtPosition(bot.GetPosition());
						newEnemy.y += 16f;
						newEnemy.desiredPosition.y += 16f;
						newEnemy.x += UnityEngine.Random.Range(-16, 16);
						newEnemy.desiredPosition.x = newEnemy.x;
						newEnemy.jump();
						
						
						newEnemy.sortZ = bot.sortZ;
						
						bot.container.AddChild(newEnemy);
						
						enemies.Add(newEnemy);
						
						
						
					}
					break;
				}
			}
		}
			
		if(deadenemies != null)
		{
			foreach(Enemy enemee in deadenemies)
			{
				enemee.clearBullets();
				enemies.Remove(enemee);
				enemee.RemoveAllChildren();
				enemee.RemoveFromContainer();
			}
			
			deadenemies.Clear();
		}
	}
	
	
	public void HandleAttacksAllies(Enemy bot)
	{
		if(bot.attacksAllies == true)
		if(bot.team != null && bot.team != string.Empty)
		{
			foreach(Enemy player in enemies)
			{
				if(player != bot)
				if(bot.team != player.team)
				if(player.container == PlanetManager.getLevel().area.map)
				{
					bot.checkBulletsForCollision(player);
					
					Rect cachedRect = bot.FullyADJboundingBox();
					
					if(bot.canShoot == true)
					{
						if(bot.canChase == true)
						{
							if(bot.itemToUse == string.Empty)
							{
								float itemDist = Vector2.Distance(player.GetPosition(), bot.GetPosition());
								
								if(bot.defiesGravity == true && player.y > bot.y)
								{
									itemDist = 99999f;
								}
								else
								{
									itemDist = Mathf.Abs(player.x - bot.x);
								
							
									if(itemDist <= bot.Awareness)
									{
										
										if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(
											new Vector2(player.x,player.y+4f),
												new Vector2(bot.x,bot.y+4),
												PlanetManager.getLevel().area.obstacles))
											continue;
								
										if(player.y < bot.y && bot.defiesGravity == true && bot.onGround == false)
										{
											bot.yspeed = -bot.runSpeed;
										}
								
										if(bot.jumpsAtPlayer == false)
										{
											if(player.x > bot.x)
											{
												bot.xspeed = bot.runSpeed;
												bot.moveForward = true;
												bot.moveBackward = false;
											}
											else
											{
												bot.xspeed = -bot.runSpeed;
												bot.moveBackward = true;
												bot.moveForward = false;
											}
										}
										else
										{
											if(bot.onGround == false)
											{
												if(player.x > bot.x)
												{
													bot.xspeed = bot.runSpeed;
													bot.moveForward = true;
													bot.moveBackward = false;
												}
												else
												{
													bot.xspeed = -bot.runSpeed;
													bot.moveBackward = true;
													bot.moveForward = false;
												}
											}
											else
											{}
								
								
											bot.jump();
										}
								
										bot.itemToUse = player.id;
									}
								}
								
								if(bot.itemToUse == string.Empty && bot.moveForward == false && bot.moveBackward == false)
								{
									bot.moveBackward = true;
								}
							}
							else if(bot.itemToUse == player.id)
							{
								float dist2 = Mathf.Abs(player.x - bot.x);
								if(dist2 <= bot.Awareness)
								{
									if(player.y < bot.y && bot.defiesGravity == true && bot.onGround == false)
									{
										bot.yspeed = -bot.runSpeed;
									}
							
									if(player.x > bot.x)
									{
										bot.xspeed = bot.runSpeed;
										bot.moveForward = true;
										bot.moveBackward = false;
									}
									else
									{
										bot.xspeed = -bot.runSpeed;
										bot.moveBackward = true;
										bot.moveForward = false;
									}
								}
								else
								{
									bot.itemToUse = string.Empty;
									bot.isAttacking = false;
						
									if(bot.canChase == true)
									{
										if(bot.moveForward == true || bot.moveBackward == true)
										{
											if(bot.fliesIdle == false)
											{
												bot.moveForward = false;
												bot.moveBackward = false;
												bot.xspeed = 0f;
											}
										}
									}
								}
							}
						}
				
						if(bot.canChase == true)
						{
							if(bot.moveForward == true || bot.moveBackward == true)
							{
								bool forgetMode = false;
								if(bot.itemToUse == player.id)
								{
									float forgetDist = Mathf.Abs(bot.x - player.x);
									if(forgetDist > bot.Awareness)
										forgetMode = true;
								}
								
								if(forgetMode == true)
								{
									if(bot.fliesIdle == false)
									{
										bot.moveForward = false;
										bot.moveBackward = false;
										bot.xspeed = 0f;
									}
									bot.itemToUse = string.Empty;
									bot.isAttacking = false;
								}
							}
						}
					
						if(bot.onCeiling == false  && bot.defiesGravity == true && bot.itemToUse == string.Empty  && bot.fliesIdle == false)
						{
							bot.yspeed = bot.runSpeed;
							bot.run();
						}
						else if(bot.onCeiling == true && bot.defiesGravity == true)
						{
							if(bot.idlesWithRunAnim  == false)
								bot.stand();
							else
								bot.run();
							
							bot.itemToUse = string.Empty;
							bot.target = null;
						}
						
						float dist3 = Mathf.Abs(player.y - bot.y);
						
						if(bot.isGiant())
						{
							float realy = bot.y - bot.height/2f + 4f;
							dist3 = Mathf.Abs (player.y - realy);
						}
						
						if(bot.isVectorWithinGunRadius(player.GetPosition()) && dist3 <= 16f)
						{
							bot.isAttacking = true;
						
							
							if(bot.getGun().okToFire() == true)
							{
								if(bot.x < player.x)
									bot.faceRight();
								else
									bot.faceLeft();
							
								bot.itemToUse = player.id;
								bot.shootGun(PlanetManager.getLevel().area.map);
						
								if(player.offScreenEmote != null)
								{
									player.offScreenEmote.showAttacking();
								}
							
								if(player.isAttacking == false)
								{
									player.isAttacking = true;
									player.itemToUse = bot.id;
									player.attacksAllies = true;
								}
							
								bot.resetFireAnimaCOOldown();
							
							
								if(bot.singleSprite != null)
									bot.singleSprite.shootagun();
								else
								{
									bot.torso.shootagun();
									bot.legs.standing();
									bot.head.standing();
									if(bot.headpeice != null)
										bot.headpeice.standing();
									if(bot.chestpeice != null)
										bot.chestpeice.shootagun();
									if(bot.leggings != null)
										bot.leggings.standing();
								}
							}
						}
					}
				}
			}
		}
	}
	
	public void HandlePops(CRactor c)
	{
		
		if(c.hpadjusts.Count <= 0)
		{
			if(c.popcool < c.popcoolog)
				c.popcool = c.popcoolog;
		}
		else
		{
			c.popcool -= 0.1f* SettingsManager.modspeed * Time.deltaTime;
			if(c.popcool <= 0)
			{
				c.popcool = c.popcoolog;
			
				bool found = false;
				while(found == false)
				{
					
					PopMod mod = c.hpadjusts[0];
					c.hpadjusts.RemoveAt(0);
				
				
					List<PopMod> foundSimilar = new List<PopMod>();
					foreach(PopMod cachedPop in c.hpadjusts)
					{
						if(mod.descriptor == cachedPop.descriptor)
						{
							mod.amount += cachedPop.amount;
							foundSimilar.Add(cachedPop);
						}
					}
				
					foreach(PopMod cachedPop in foundSimilar)
					{
						c.hpadjusts.Remove(cachedPop);
					}
				
				
				
					String symbol = string.Empty;
					if(mod.amount > 0f)
						symbol = "+";
				
					mod.amount = Mathf.Floor(mod.amount * 100f);
					mod.amount = mod.amount / 100f;
				
					TextFX fx = new TextFX((symbol+mod.amount+" "+ mod.descriptor),new Vector2(0f,c.height/4f), mod.color);
					c.AddChild(fx);
					SpecialFX.runTextEffect(fx);
				
					if(c.hpadjusts.Count <= 0)
					{
						found = true;
					}
				}
			}
		}
	}
	
	public static Enemy getEnemyById(string id)
	{
		if(instance.enemies != null)
		{
			for(int i = 0; i < instance.enemies.Count; i ++)
			{
				if(instance.enemies[i].id == id)
					return instance.enemies[i];
			}
		}
		
		return null;
	}
	
	public static void checkPlayersBulletsAgainstEnemies(Crewmen player)
	{
		if(instance.enemies != null)
		{
			for(int i = 0; i < instance.enemies.Count; i ++)
			{
				player.checkBulletsForCollision(instance.enemies[i]);
			}
		}
	}
	
	public static void update(TMXMap map)
	{
		instance.updateit(map);
	}
}
