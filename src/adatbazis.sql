-- fs11_t52 alapadatbázis (SQLite). Az inttorzs sorai minta-intézménytörzs: a hivatalos intézménylista helyett állnak.
CREATE TABLE inttorzs (Azonosito INT PRIMARY KEY, Azonosito_OM TEXT, Szint INT, Rovid_Nev TEXT, Nev TEXT);
CREATE TABLE sta1int (l_id INT PRIMARY KEY, int_id INT, azonosito INT, laptipkod INT, szulo_id INT, allapot TEXT, megjegyzes TEXT);
CREATE TABLE sta2kar (l_id INT PRIMARY KEY, int_id INT, azonosito INT, laptipkod INT, szulo_id INT, allapot TEXT);
CREATE TABLE tabla (tabla TEXT PRIMARY KEY, laptipkod INT, nev TEXT);
CREATE TABLE tablasor (tabla TEXT, sor INT, megnevezes TEXT, PRIMARY KEY (tabla, sor));
CREATE TABLE adat (l_id INT, tabla TEXT, sor INT, osszesen INT, ebbol_no INT, PRIMARY KEY (l_id, tabla, sor));
CREATE TABLE hibalista (int_id INT, l_id INT, tabla TEXT, sor INT, hiba TEXT);
CREATE TABLE prgparameterek (nev TEXT PRIMARY KEY, ertek TEXT);
CREATE VIEW Lajstromunion AS
  SELECT s.l_id, s.int_id, s.azonosito AS Azonosito, s.laptipkod, s.szulo_id, s.allapot, i.Rovid_Nev, i.Nev FROM sta1int s LEFT JOIN inttorzs i ON i.Azonosito = s.azonosito
  UNION ALL
  SELECT s.l_id, s.int_id, s.azonosito, s.laptipkod, s.szulo_id, s.allapot, i.Rovid_Nev, i.Nev FROM sta2kar s LEFT JOIN inttorzs i ON i.Azonosito = s.azonosito;
CREATE VIEW ne_BeszurhatoSTA1 AS
  SELECT Azonosito, Azonosito_OM, Szint, Rovid_Nev, Nev FROM inttorzs WHERE Szint = 1;
CREATE VIEW ne_BeszurhatoSTA2 AS
  SELECT Azonosito, Azonosito_OM, Szint, Rovid_Nev, Nev FROM inttorzs
  WHERE Szint = 2 AND Azonosito / 10000 * 10000 IN (SELECT azonosito FROM sta1int) AND Azonosito NOT IN (SELECT azonosito FROM sta2kar);
INSERT INTO inttorzs VALUES (1010000, 'FI10101', 1, 'AE', 'Alföldi Egyetem');
INSERT INTO inttorzs VALUES (1010001, 'FI10101', 2, 'AE-BTK', 'Alföldi Egyetem Bölcsészettudományi Kar');
INSERT INTO inttorzs VALUES (1010002, 'FI10101', 2, 'AE-TTK', 'Alföldi Egyetem Természettudományi Kar');
INSERT INTO inttorzs VALUES (1020000, 'FI10202', 1, 'DF', 'Dunamenti Főiskola');
INSERT INTO inttorzs VALUES (1020001, 'FI10202', 2, 'DF-GK', 'Dunamenti Főiskola Gazdasági Kar');
INSERT INTO inttorzs VALUES (1020002, 'FI10202', 2, 'DF-MK', 'Dunamenti Főiskola Műszaki Kar');
INSERT INTO tabla VALUES ('T01', 1, 'Az intézmény hallgatói létszáma');
INSERT INTO tabla VALUES ('T02', 2, 'A kar oktatói létszáma');
INSERT INTO tablasor VALUES ('T01', 0, 'Összesen');
INSERT INTO tablasor VALUES ('T01', 1, 'Nappali tagozat');
INSERT INTO tablasor VALUES ('T01', 2, 'Esti tagozat');
INSERT INTO tablasor VALUES ('T01', 3, 'Levelező tagozat');
INSERT INTO tablasor VALUES ('T02', 0, 'Összesen');
INSERT INTO tablasor VALUES ('T02', 1, 'Egyetemi tanár');
INSERT INTO tablasor VALUES ('T02', 2, 'Docens');
INSERT INTO tablasor VALUES ('T02', 3, 'Adjunktus');
