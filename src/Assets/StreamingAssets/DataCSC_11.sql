-- The game's database DataCSC_11.db (GameConstan.dataName) as SQL: the tables and rows that the readers in src/ take.
-- Levels are numbered across the map: 1-40 Burger (GamePlay1, Cus_Order1), 41-80 Seafood (2), 81-120 Steakhouse (3).
-- Upgrade tables: IdProduct 1-20, Rank 1-3; Value is a time in seconds (ids 1-4: machines and pans) or a price (ids 5-20).

CREATE TABLE StateGame (ID INTEGER PRIMARY KEY, State INTEGER);
INSERT INTO StateGame VALUES (1, 1);

CREATE TABLE SpeedChar (Id INTEGER PRIMARY KEY, TimeWalkChar REAL, TimeWalkCus REAL);
INSERT INTO SpeedChar VALUES (1, 0.3, 0.4);

CREATE TABLE SingleParams (Level INTEGER PRIMARY KEY, Param1 INTEGER, Param2 INTEGER, Param3 INTEGER, MaxSkip INTEGER, GemSkip INTEGER);
INSERT INTO SingleParams VALUES (1, 0, 0, 0, 3, 10);

CREATE TABLE Moregame (ID INTEGER PRIMARY KEY, AppName TEXT, LinkGooglePlay TEXT, LinkAppStore TEXT);
INSERT INTO Moregame VALUES
 (1, 'Cooking Star Chef', 'http://links.example/google-play/1', 'http://links.example/app-store/1'),
 (2, 'Cafe Story', 'http://links.example/google-play/2', 'http://links.example/app-store/2');

CREATE TABLE DailyReward (ID TEXT PRIMARY KEY, Day1 INTEGER, Day2 INTEGER, Day3 INTEGER, Day4 INTEGER, Day5 INTEGER, Day6 INTEGER, Day7 INTEGER);
INSERT INTO DailyReward VALUES
 ('coin', 100, 200, 300, 400, 500, 700, 1000),
 ('gem', 1, 2, 3, 4, 5, 7, 10),
 ('boost', 1, 1, 1, 2, 2, 2, 3);

-- Chances in percent that the random video reward is coins, gems or a boost.
CREATE TABLE PerBonus (ID INTEGER PRIMARY KEY, RandomCoins INTEGER, RandomGem INTEGER, RandomBoost INTEGER);
INSERT INTO PerBonus VALUES (1, 60, 30, 10);

CREATE TABLE StarterPack (ID INTEGER PRIMARY KEY, TextOffer TEXT);
INSERT INTO StarterPack VALUES (1, 'Starter pack: 5000 coins and 50 gems!');

CREATE TABLE RewardWatchVideo (ID INTEGER PRIMARY KEY, Gem1 INTEGER, Boost1 INTEGER, Gem2 INTEGER, Boost2 INTEGER, Gem3 INTEGER, GemsWatchShop INTEGER, CoinsWatchShop INTEGER);
INSERT INTO RewardWatchVideo VALUES (1, 2, 1, 3, 1, 5, 2, 200);

-- Gem prices of the boosts.
CREATE TABLE PriceBoostShop (Level INTEGER PRIMARY KEY, NoFire INTEGER, DoubleCoin INTEGER, SpeedCook INTEGER, ThreeCustomer INTEGER, Time30s INTEGER, Patience INTEGER, SpeedCharacter INTEGER, Boost1 INTEGER, Boost2 INTEGER, Boost3 INTEGER, Chance INTEGER);
INSERT INTO PriceBoostShop VALUES (1, 5, 5, 5, 5, 5, 5, 5, 10, 10, 10, 9);

-- Levels at which the boosters unlock.
CREATE TABLE BossterShop (ID INTEGER PRIMARY KEY, NoFire INTEGER, Timer INTEGER, Price INTEGER, Speed INTEGER, SpeedCharacter INTEGER);
INSERT INTO BossterShop VALUES (1, 3, 5, 7, 9, 11);

CREATE TABLE BoostGameplay (ID INTEGER PRIMARY KEY, BoostSpeed REAL, TimeWait REAL, TimeBoostCook REAL);
INSERT INTO BoostGameplay VALUES (1, 0.5, 30.0, 0.5);

-- ID 1 coin packs, 2 gem packs, 3/4 coin/gem packs on sale (off), 5/6 coin/gem packs on sale.
-- Extra1/Extra2 of ID 1: starter pack coins and gems; SpecialOffer of ID 1/2: special offer coins/gems.
CREATE TABLE Shop (ID INTEGER PRIMARY KEY, Pack1 INTEGER, Pack2 INTEGER, Pack3 INTEGER, Pack4 INTEGER, Pack5 INTEGER, Pack6 INTEGER, Pack7 INTEGER, Extra1 INTEGER, Extra2 INTEGER, Pack8 INTEGER, SpecialOffer INTEGER);
INSERT INTO Shop VALUES
 (1, 1000, 2500, 5000, 15000, 30000, 50000, 100000, 5000, 50, 20000, 10000),
 (2, 10, 35, 125, 300, 1000, 2500, 5000, 0, 0, 200, 100),
 (3, 1500, 3750, 7500, 22500, 45000, 75000, 150000, 0, 0, 0, 0),
 (4, 15, 50, 190, 450, 1500, 3750, 7500, 0, 0, 0, 0),
 (5, 2000, 5000, 10000, 30000, 60000, 100000, 200000, 0, 0, 0, 0),
 (6, 20, 70, 250, 600, 2000, 5000, 10000, 0, 0, 0, 0);

CREATE TABLE Ads (Id INTEGER PRIMARY KEY, MaxAdsEndgame INTEGER, MaxWatchAds INTEGER, MaxWatchShop INTEGER);
INSERT INTO Ads VALUES (1, 3, 5, 5);

-- The Num columns divide (modulo): never 0.
CREATE TABLE RateAds (ID INTEGER PRIMARY KEY, RateNum INTEGER, AdsNum INTEGER, RateOn INTEGER, AdsOn INTEGER, SPNum INTEGER, SPOn INTEGER);
INSERT INTO RateAds VALUES (1, 5, 3, 0, 0, 4, 0);

-- Same as Application.version and State OFF: no update popup.
CREATE TABLE Version (ID INTEGER PRIMARY KEY, Version TEXT, Title TEXT, Content TEXT, Force TEXT, State TEXT);
INSERT INTO Version VALUES (1, '1.0', 'New version', 'A new version of the game is ready.', 'OFF', 'OFF');

CREATE TABLE ThanksUpdate (ID INTEGER PRIMARY KEY, TextThanks TEXT, Coin INTEGER);
INSERT INTO ThanksUpdate VALUES (1, 'Thanks for updating! Here is a gift.', 500);

CREATE TABLE TestButton (DeviceID TEXT PRIMARY KEY, State INTEGER);
INSERT INTO TestButton VALUES ('test-device', 0);

CREATE TABLE TotalLevel (ID INTEGER PRIMARY KEY, Burger INTEGER, Seafood INTEGER);
INSERT INTO TotalLevel VALUES (1, 40, 40);

CREATE TABLE MISSION (ID INTEGER PRIMARY KEY, CONTENT TEXT, CUR_RESULT INTEGER, FINISH_RESULT INTEGER);
INSERT INTO MISSION VALUES (1, 'serve_customers', 0, 10);

-- Level (across the map) from which each dish is offered, where the kitchens' code meets it (its tutorial levels).
-- Burger: burger, lettuce, tomato, hot dog, ketchup, fries, pizza (none), cupcake, snack.
-- Seafood: fish, vegetables, sauce, lobster, lemon, salad, cheese cake, snack, soup.
-- Steakhouse: steak, corn, sauce, chicken, lettuce, ketchup, soup, ice cream, -.
CREATE TABLE FOOD (IDRestaurant INTEGER PRIMARY KEY, Food1 INTEGER, Food2 INTEGER, Food3 INTEGER, Food4 INTEGER, Food5 INTEGER, Food6 INTEGER, Food7 INTEGER, Food8 INTEGER, Food9 INTEGER);
INSERT INTO FOOD VALUES
 (1, 1, 18, 25, 4, 12, 21, 121, 7, 9),
 (2, 41, 43, 47, 42, 44, 48, 45, 68, 46),
 (3, 81, 83, 87, 82, 84, 88, 85, 86, 112);

-- ID 1: cupcakes received at cupcake levels 1-6 and NumberAdsPause (divides: never 0); ID 2: gem prices.
CREATE TABLE CupcakeUp (ID INTEGER PRIMARY KEY, Cup1 INTEGER, Cup2 INTEGER, Cup3 INTEGER, Cup4 INTEGER, Cup5 INTEGER, Cup6 INTEGER, Extra INTEGER);
INSERT INTO CupcakeUp VALUES (1, 3, 4, 5, 6, 8, 10, 3), (2, 10, 20, 30, 40, 50, 60, 0);

CREATE TABLE UpgradeReward (ID INTEGER PRIMARY KEY, Reward1 INTEGER, Reward2 INTEGER, Reward3 INTEGER);
INSERT INTO UpgradeReward VALUES (1, 500, 1000, 2000);

CREATE TABLE TimeInitCus (LEVELS INTEGER PRIMARY KEY, IDRestaurant INTEGER, TimeMin INTEGER, TimeMax INTEGER);
INSERT INTO TimeInitCus
 WITH RECURSIVE l(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM l WHERE n < 120)
 SELECT n, (n - 1) / 40 + 1, 3, 6 FROM l;

-- One table a restaurant: customers (or, on a timed level, seconds), the goals of 1/2/3 stars, patience (s), dishes,
-- level type, combo time (s), gems and coins of the 3-star bonus. Levels 23-40 of each restaurant go through the 18
-- level types in turn (the others are type 1: serve the customers, reach the coins); a goal is coins, likes (happy
-- customers) or dishes served, as GamePlay.EndGame reads it for the type.
CREATE TABLE GamePlay1 (LEVELS INTEGER PRIMARY KEY, CUS_NUM INTEGER, STAR1 INTEGER, STAR2 INTEGER, STAR3 INTEGER, TIME_CUS REAL, NUM_FOOD INTEGER, TYPE_LEVEL INTEGER, TIME_COMBO INTEGER, BONUS_3STAR INTEGER, COINS_BONUS_3STAR INTEGER);
CREATE TABLE GamePlay2 AS SELECT * FROM GamePlay1 WHERE 0;
CREATE TABLE GamePlay3 AS SELECT * FROM GamePlay1 WHERE 0;
CREATE TABLE lv AS
 WITH RECURSIVE l(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM l WHERE n < 120)
 SELECT n AS LEVELS, (n - 1) / 40 + 1 AS R, (n - 1) % 40 + 1 AS K, 5 + ((n - 1) % 40) / 4 AS C,
  CASE WHEN (n - 1) % 40 >= 22 THEN (n - 1) % 40 - 21 ELSE 1 END AS T FROM l;
CREATE TABLE gp AS SELECT LEVELS, R, CASE WHEN T IN (2, 6, 7, 8, 10, 12, 18) THEN 90 ELSE C END AS N,
  CASE WHEN T IN (1, 2, 5, 6, 7, 8, 9, 11) THEN 3 * C ELSE C / 2 END AS S1, CASE WHEN T IN (1, 2, 5, 6, 7, 8, 9, 11) THEN 4 * C ELSE 3 * C / 4 END AS S2,
  CASE WHEN T IN (1, 2, 5, 6, 7, 8, 9, 11) THEN 5 * C ELSE C END AS S3, 30.0 - (K % 10) * 0.5 AS P, T FROM lv;
INSERT INTO GamePlay1 SELECT LEVELS, N, S1, S2, S3, P, 2, T, 5, 2, 50 FROM gp WHERE R = 1;
INSERT INTO GamePlay2 SELECT LEVELS, N, S1, S2, S3, P, 2, T, 5, 2, 60 FROM gp WHERE R = 2;
INSERT INTO GamePlay3 SELECT LEVELS, N, S1, S2, S3, P, 2, T, 5, 2, 70 FROM gp WHERE R = 3;
DROP TABLE gp;

-- One row a customer of a level (ID_Cus 1..CUS_NUM). Each customer orders a dish of the kitchen (dish: its id, the level
-- that unlocks it), in turn over the dishes unlocked by the level, the newest first (a new dish's tutorial serves it);
-- from the third level of a kitchen, every second customer also orders a drink. Dish ids: Burger (the reader takes 1 off)
-- 1 burger, 2 coffee, 3 lettuce burger, 4 tomato burger, 6 hot dog, 7 hot dog with ketchup, 9 fries, 10 cupcake,
-- 11 snack; Seafood 1 drink, 2 fish, 3 with vegetables, 4 and sauce, 5 lobster, 6 with lemon, 7 and salad, 8 soup,
-- 9 cheese cake; Steakhouse 1 wine, 2 steak with asparagus, 4 and corn, 8 and sauce, 9 chicken with potato,
-- 11 and lettuce, 15 and ketchup, 16 soup, 17 ice cream. ON_BAR 1: the customer orders at the bar (0, at a table, is
-- read as OrderType.ORDERONTABLE, which Seafood/Steakhouse ItemClick does not seat: all order at the bar).
CREATE TABLE Cus_Order1 (ID_Level INTEGER, ID_Cus INTEGER, ID_FOOD1 INTEGER, ID_FOOD2 INTEGER, ID_FOOD3 INTEGER, ID_FASTFOOD INTEGER, ON_BAR INTEGER, PRIMARY KEY (ID_Level, ID_Cus));
CREATE TABLE Cus_Order2 AS SELECT * FROM Cus_Order1 WHERE 0;
CREATE TABLE Cus_Order3 AS SELECT * FROM Cus_Order1 WHERE 0;
CREATE TABLE dish (R INTEGER, ID INTEGER, Unlock INTEGER);
INSERT INTO dish VALUES (1, 1, 1), (1, 6, 4), (1, 10, 7), (1, 11, 9), (1, 7, 12), (1, 3, 18), (1, 9, 21), (1, 4, 25),
 (2, 2, 41), (2, 5, 42), (2, 3, 43), (2, 6, 44), (2, 9, 45), (2, 8, 46), (2, 4, 47), (2, 7, 48),
 (3, 2, 81), (3, 9, 82), (3, 4, 83), (3, 11, 84), (3, 16, 85), (3, 17, 86), (3, 8, 87), (3, 15, 88);
CREATE TABLE cu AS
 WITH RECURSIVE c(lvl, cus) AS (SELECT 1, 1 UNION ALL
  SELECT CASE WHEN cus < (SELECT C FROM lv WHERE LEVELS = lvl) THEN lvl ELSE lvl + 1 END,
         CASE WHEN cus < (SELECT C FROM lv WHERE LEVELS = lvl) THEN cus + 1 ELSE 1 END
  FROM c WHERE lvl < 120 OR cus < (SELECT C FROM lv WHERE LEVELS = 120))
 SELECT lvl, cus, lv.R, CASE WHEN K >= 3 AND cus % 2 = 0 THEN 1 ELSE 0 END AS D, ID FROM
  (SELECT lvl, cus, ID, ROW_NUMBER() OVER (PARTITION BY lvl, cus ORDER BY Unlock DESC) - 1 AS rk, COUNT(*) OVER (PARTITION BY lvl, cus) AS n
   FROM c JOIN lv ON LEVELS = lvl JOIN dish ON dish.R = lv.R AND Unlock <= lvl) JOIN lv ON LEVELS = lvl WHERE rk = (cus - 1) % n;
INSERT INTO Cus_Order1 SELECT lvl, cus, ID, CASE WHEN D = 1 THEN 2 ELSE 0 END, 0, 0, 1 FROM cu WHERE R = 1;
INSERT INTO Cus_Order2 SELECT lvl, cus, ID, D, 0, 0, 1 FROM cu WHERE R = 2;
INSERT INTO Cus_Order3 SELECT lvl, cus, ID, D, 0, 0, 1 FROM cu WHERE R = 3;
-- Burger level 2 is played against the clock (type 2: CUS_NUM is its seconds; its customers' orders come round again).
UPDATE GamePlay1 SET TYPE_LEVEL = 2, CUS_NUM = 60 WHERE LEVELS = 2;
-- The first level's tutorial serves its second customer a coffee.
UPDATE Cus_Order1 SET ID_FOOD1 = 2 WHERE ID_Level = 1 AND ID_Cus = 2;
DROP TABLE cu;
DROP TABLE dish;
DROP TABLE lv;

-- Value: cook time (s) for ids 1-4, price for the rest; CoinPrice/GemPrice: the price of reaching that rank;
-- LevelUnlock: level (across the map); Value2: seconds until burnt (pans); Qty: places on the machine.
CREATE TABLE Upgrade_Burger (IdProduct INTEGER, Rank INTEGER, Value INTEGER, CoinPrice INTEGER, LevelUnlock INTEGER, Name TEXT, GemPrice INTEGER, IndexRecomed INTEGER, Value2 INTEGER, Qty INTEGER, PRIMARY KEY (IdProduct, Rank));
CREATE TABLE Upgrade_Seafood AS SELECT * FROM Upgrade_Burger WHERE 0;
CREATE TABLE Upgrade_Stekhouse AS SELECT * FROM Upgrade_Burger WHERE 0;
CREATE TABLE up AS
 WITH RECURSIVE u(p, r) AS (SELECT 1, 1 UNION ALL
  SELECT CASE WHEN r < 3 THEN p ELSE p + 1 END, CASE WHEN r < 3 THEN r + 1 ELSE 1 END FROM u WHERE p < 20 OR r < 3)
 SELECT p, r, CASE WHEN p <= 4 THEN 8 - r ELSE 4 + 2 * r END AS V, CASE r WHEN 1 THEN 0 WHEN 2 THEN 500 ELSE 1500 END AS CP,
  CASE WHEN r = 3 THEN 5 ELSE 0 END AS GP, CASE WHEN p <= 4 THEN 6 + 2 * r ELSE 0 END AS V2, CASE WHEN p <= 4 THEN r + 1 ELSE 0 END AS Q FROM u;
INSERT INTO Upgrade_Burger SELECT p, r, V, CP, 1 + CASE WHEN p = 7 THEN 17 WHEN p = 8 THEN 24 WHEN p IN (3, 9, 10) THEN 3
  WHEN p = 11 THEN 11 WHEN p IN (4, 13) THEN 20 WHEN p = 19 THEN 6 WHEN p = 20 THEN 8 ELSE 0 END,
  CASE p WHEN 1 THEN 'Coffee Machine' WHEN 2 THEN 'Burger Pan' WHEN 3 THEN 'Sausage Pan' WHEN 4 THEN 'Fryer' WHEN 5 THEN 'Burger Bun'
  WHEN 6 THEN 'Meat' WHEN 7 THEN 'Lettuce' WHEN 8 THEN 'Tomato' WHEN 9 THEN 'Hotdog Bun' WHEN 10 THEN 'Sausage' WHEN 11 THEN 'Ketchup'
  WHEN 12 THEN 'Coffee' WHEN 13 THEN 'Fries' WHEN 19 THEN 'Cupcake' WHEN 20 THEN 'Snack' ELSE 'Item ' || p END, GP, p, V2, Q FROM up;
INSERT INTO Upgrade_Seafood SELECT p, r, V, 2 * CP, 41 + CASE WHEN p = 6 THEN 2 WHEN p = 7 THEN 6 WHEN p IN (3, 8) THEN 1 WHEN p = 9 THEN 3
  WHEN p = 10 THEN 7 WHEN p = 17 THEN 4 WHEN p = 18 THEN 27 WHEN p = 4 THEN 5 ELSE 0 END,
  CASE p WHEN 1 THEN 'Juice Machine' WHEN 2 THEN 'Fish Pan' WHEN 3 THEN 'Lobster Pan' WHEN 4 THEN 'Soup Pot' WHEN 5 THEN 'Fish'
  WHEN 6 THEN 'Vegetables' WHEN 7 THEN 'Sauce' WHEN 8 THEN 'Lobster' WHEN 9 THEN 'Lemon' WHEN 10 THEN 'Salad' WHEN 11 THEN 'Drink'
  WHEN 17 THEN 'Cheese Cake' WHEN 18 THEN 'Snack' ELSE 'Item ' || p END, GP, p, V2, Q FROM up;
INSERT INTO Upgrade_Stekhouse SELECT p, r, V, 3 * CP, 81 + CASE WHEN p = 7 THEN 2 WHEN p = 8 THEN 6 WHEN p IN (3, 9, 13) THEN 1
  WHEN p = 10 THEN 3 WHEN p = 11 THEN 7 WHEN p IN (4, 14) THEN 4 WHEN p = 18 THEN 5 ELSE 0 END,
  CASE p WHEN 1 THEN 'Wine Machine' WHEN 2 THEN 'Meat Oven' WHEN 3 THEN 'Chicken Oven' WHEN 4 THEN 'Soup Pot' WHEN 5 THEN 'Steak'
  WHEN 6 THEN 'Asparagus' WHEN 7 THEN 'Corn' WHEN 8 THEN 'Steak Sauce' WHEN 9 THEN 'Chicken Leg' WHEN 10 THEN 'Lettuce'
  WHEN 11 THEN 'Ketchup' WHEN 12 THEN 'Wine' WHEN 13 THEN 'Potato' WHEN 14 THEN 'Soup' WHEN 18 THEN 'Ice Cream' ELSE 'Item ' || p END,
  GP, p, V2, Q FROM up;
DROP TABLE up;
