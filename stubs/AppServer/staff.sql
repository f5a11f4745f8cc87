-- STAND-IN: schema, stored procedures and seed data of the stand-in application server's
-- database (MariaDB). The procedures carry the names and @parameters the sign-in client sends.
DROP DATABASE IF EXISTS staff;
CREATE DATABASE staff CHARACTER SET utf8mb4;
DROP DATABASE IF EXISTS dbo;
CREATE DATABASE dbo;
USE staff;

CREATE TABLE TWorkPlaces (nWorkPlaceID INT PRIMARY KEY, sLabel VARCHAR(100) NOT NULL, nParentID INT NULL,
  bPlanPlace TINYINT(1) NOT NULL DEFAULT 1, nTimeOffsetMin INT NOT NULL DEFAULT 0);
-- Every workplace with each of its ancestors, itself included.
CREATE TABLE TWorkPlace_Flattened (nParentID INT NOT NULL, nChildID INT NOT NULL, PRIMARY KEY (nParentID, nChildID));
CREATE TABLE TEmployees (nEmpID INT PRIMARY KEY, sName VARCHAR(100) NOT NULL, sSignInCode VARCHAR(20) NULL,
  sEmpCode VARCHAR(20) NULL, bDeleted TINYINT(1) NOT NULL DEFAULT 0);
CREATE TABLE TEmpWorkPlaces (nEmpID INT NOT NULL, nWorkPlaceID INT NOT NULL, nRelStatus TINYINT UNSIGNED NOT NULL DEFAULT 1,
  PRIMARY KEY (nEmpID, nWorkPlaceID));
CREATE TABLE TEmployments (nEmploymentID INT AUTO_INCREMENT PRIMARY KEY, nEmpID INT NOT NULL, ndBegin INT NOT NULL, ndEnd INT NOT NULL);
CREATE TABLE TWorkFunctions (nWorkFunctionID INT PRIMARY KEY, nWorkPlaceID INT NOT NULL, sLabel VARCHAR(100) NOT NULL);
CREATE TABLE TEmpWorkFunctions (nEmpID INT NOT NULL, nWorkFunctionID INT NOT NULL, PRIMARY KEY (nEmpID, nWorkFunctionID));
CREATE TABLE TPlanTypes (nPlanTypeID INT PRIMARY KEY, sLabel VARCHAR(50) NOT NULL);
CREATE TABLE TPlans (nPlanID INT AUTO_INCREMENT PRIMARY KEY, nEmpID INT NOT NULL, ndDate INT NOT NULL, ntBegin SMALLINT NOT NULL,
  ntEnd SMALLINT NOT NULL, nPlanTypeID INT NOT NULL, nWorkPlaceID INT NOT NULL, nWorkFunctionID INT NULL, sRemark VARCHAR(200) NOT NULL DEFAULT '');
CREATE TABLE TSignIns (nSignInID INT AUTO_INCREMENT PRIMARY KEY, nEmpID INT NOT NULL, nWorkPlaceID INT NOT NULL,
  nWorkFunctionID INT NOT NULL, dtBegin DATETIME NOT NULL, dtEnd DATETIME NULL, nCurrentStatus TINYINT UNSIGNED NOT NULL,
  guidSignInClient CHAR(36) NULL, bOffline TINYINT(1) NOT NULL DEFAULT 0,
  dtTimestamp TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP);
CREATE TABLE TSignInBreaks (nSignInBreakID INT AUTO_INCREMENT PRIMARY KEY, nSignInID INT NOT NULL, dtBegin DATETIME NOT NULL, dtEnd DATETIME NULL);
CREATE TABLE TSettings (nWorkPlaceID INT NOT NULL, sKey VARCHAR(50) NOT NULL, sValue VARCHAR(200) NOT NULL, PRIMARY KEY (nWorkPlaceID, sKey));
CREATE TABLE TSignInUserControls (nSignInUserControlID INT NOT NULL, nWorkPlaceID INT NOT NULL, nDisplayType TINYINT UNSIGNED NOT NULL,
  nSort INT NOT NULL, nControlType TINYINT UNSIGNED NOT NULL, sText VARCHAR(200) NOT NULL, nDelaySec INT NOT NULL,
  sLogText VARCHAR(200) NOT NULL, bFlagApprove TINYINT(1) NOT NULL, PRIMARY KEY (nWorkPlaceID, nSignInUserControlID));
CREATE TABLE TSignInUserMessages (nSignInUserMessageID INT AUTO_INCREMENT PRIMARY KEY, nEmpID INT NOT NULL, ndDate INT NOT NULL,
  sText VARCHAR(500) NOT NULL, bFlagApprove TINYINT(1) NOT NULL, dtCreated DATETIME NOT NULL);
CREATE TABLE TOfflineEntries (nOfflineEntryID INT AUTO_INCREMENT PRIMARY KEY, nOfflineActionID INT NOT NULL, bCompleted TINYINT(1) NOT NULL,
  dtActionTime DATETIME NOT NULL, nInterpretCnt INT NOT NULL, nActionType TINYINT UNSIGNED NOT NULL, dtOfflineBeginTime DATETIME NULL,
  guidSignInClient CHAR(36) NULL, nEmpID INT NOT NULL, nFingerprintID INT NULL, nWorkFunctionID INT NOT NULL,
  sClientVersion VARCHAR(50) NULL, nWorkplaceID INT NOT NULL);
CREATE TABLE TBlobs (nBlobID INT AUTO_INCREMENT PRIMARY KEY, data LONGBLOB NOT NULL);
CREATE TABLE TEmpFingerprints (nFingerprintID INT AUTO_INCREMENT PRIMARY KEY, nEmpID INT NOT NULL, nBlobID INT NOT NULL, nUserID INT NOT NULL);
CREATE TABLE TLoginCodes (sLoginPass VARCHAR(50) PRIMARY KEY);
CREATE TABLE TLoginGuids (guid CHAR(36) PRIMARY KEY, dtAccepted DATETIME NOT NULL);
CREATE TABLE TLogActions (nLogActionID INT AUTO_INCREMENT PRIMARY KEY, nUserID INT NOT NULL, guidInst CHAR(36) NULL, nLogType TINYINT UNSIGNED NOT NULL,
  sMsg VARCHAR(1000) NOT NULL, nWorkPlaceID INT NOT NULL, dtCreated DATETIME NOT NULL);
CREATE TABLE TCustomers (sOrganization VARCHAR(50) NOT NULL, sCustomer VARCHAR(50) NOT NULL, PRIMARY KEY (sOrganization, sCustomer));
CREATE TABLE TCustomerConfig (sOrganization VARCHAR(50) NOT NULL, sCustomer VARCHAR(50) NOT NULL, sKey VARCHAR(50) NOT NULL,
  sValue VARCHAR(200) NOT NULL, PRIMARY KEY (sOrganization, sCustomer, sKey));

-- Open sign-ins as the client's VSignIns table holds them.
CREATE VIEW VSignIns AS
  SELECT s.nSignInID, s.nEmpID, e.sName AS sLabel, CAST(DATE_FORMAT(s.dtBegin, '%Y%m%d') AS SIGNED) AS ndDate,
    CAST(HOUR(s.dtBegin) * 60 + MINUTE(s.dtBegin) AS SIGNED) AS ntBegin, s.nCurrentStatus, s.bOffline, e.sSignInCode,
    s.nWorkFunctionID, s.nWorkPlaceID, s.dtTimestamp
  FROM TSignIns s JOIN TEmployees e ON e.nEmpID = s.nEmpID WHERE s.dtEnd IS NULL;
CREATE VIEW VSignInBreaks AS
  SELECT b.nSignInBreakID, b.nSignInID, CAST(HOUR(b.dtBegin) * 60 + MINUTE(b.dtBegin) AS SIGNED) AS ntBegin
  FROM TSignInBreaks b WHERE b.dtEnd IS NULL;

DELIMITER //

CREATE FUNCTION dbo.RALVONO_StringCoalesce(s1 VARCHAR(200), s2 VARCHAR(200)) RETURNS VARCHAR(200) DETERMINISTIC
  RETURN COALESCE(NULLIF(s1, ''), NULLIF(s2, ''), '')//

CREATE FUNCTION PackedToday() RETURNS INT NOT DETERMINISTIC
  RETURN CAST(DATE_FORMAT(CURDATE(), '%Y%m%d') AS SIGNED)//

-- Login: a PC is approved when its GUID was accepted; a code unlocks the approval. The GUID
-- accepted last is the only one logged in.
CREATE PROCEDURE ralvono_QueLoginGuid(IN guid CHAR(36))
  SELECT COUNT(*) FROM TLoginGuids g WHERE g.guid = guid//
CREATE PROCEDURE ralvono_DoLoginPass(IN sLoginPass VARCHAR(50))
  SELECT COUNT(*) FROM TLoginCodes c WHERE c.sLoginPass = sLoginPass//
CREATE PROCEDURE ralvono_DoAcceptLoginGuid(IN guid CHAR(36))
BEGIN
  DELETE FROM TLoginGuids;
  INSERT INTO TLoginGuids (guid, dtAccepted) VALUES (guid, NOW());
END//

CREATE PROCEDURE ralvono_GetWorkPlaceEmployees58(IN nWorkPlaceID INT)
BEGIN
  SELECT e.* FROM TEmployees e WHERE EXISTS (SELECT 1 FROM TEmpWorkPlaces w JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID
    WHERE w.nEmpID = e.nEmpID AND f.nParentID = nWorkPlaceID);
  SELECT nEmpID FROM TEmployees WHERE FALSE;
  SELECT nEmpID FROM TEmployees WHERE FALSE;
  SELECT nEmpID FROM TEmployees WHERE FALSE;
  SELECT m.* FROM TEmployments m JOIN TEmpWorkPlaces w ON w.nEmpID = m.nEmpID JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID
    WHERE f.nParentID = nWorkPlaceID;
  SELECT w.* FROM TEmpWorkPlaces w JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID WHERE f.nParentID = nWorkPlaceID;
  SELECT nEmpID FROM TEmployees WHERE FALSE;
END//

CREATE PROCEDURE ralvono_SignIn_GetSettings48(IN nWorkPlaceID INT)
BEGIN
  SELECT s.sKey, s.sValue FROM TSettings s WHERE s.nWorkPlaceID = nWorkPlaceID;
  SELECT c.nSignInUserControlID, c.nDisplayType, c.nSort, c.nControlType, c.sText, c.nDelaySec, c.sLogText, c.bFlagApprove
    FROM TSignInUserControls c WHERE c.nWorkPlaceID = nWorkPlaceID;
END//

CREATE PROCEDURE ralvono_SignIn_GetUpdatedSignIns61(IN dtFrom DATETIME, IN nWorkPlaceID INT)
BEGIN
  SELECT v.nSignInID, v.nEmpID, v.sLabel, v.ndDate, v.ntBegin, v.nCurrentStatus, v.bOffline, v.sSignInCode, v.nWorkFunctionID, v.nWorkPlaceID
    FROM VSignIns v JOIN TWorkPlace_Flattened f ON f.nChildID = v.nWorkPlaceID WHERE f.nParentID = nWorkPlaceID AND v.dtTimestamp >= dtFrom;
  SELECT b.* FROM VSignInBreaks b JOIN VSignIns v ON v.nSignInID = b.nSignInID JOIN TWorkPlace_Flattened f ON f.nChildID = v.nWorkPlaceID
    WHERE f.nParentID = nWorkPlaceID;
  SELECT NOW() AS dtLastCheck;
END//

CREATE PROCEDURE ralvono_SignIn_GetSignInFromCode61(IN sSignInCode VARCHAR(20), IN nWorkPlaceID INT)
BEGIN
  SELECT v.nSignInID, v.nEmpID, v.sLabel, v.ndDate, v.ntBegin, v.nCurrentStatus, v.bOffline, v.sSignInCode, v.nWorkFunctionID, v.nWorkPlaceID
    FROM VSignIns v JOIN TWorkPlace_Flattened f ON f.nChildID = v.nWorkPlaceID WHERE f.nParentID = nWorkPlaceID AND v.sSignInCode = sSignInCode;
  SELECT b.* FROM VSignInBreaks b JOIN VSignIns v ON v.nSignInID = b.nSignInID JOIN TWorkPlace_Flattened f ON f.nChildID = v.nWorkPlaceID
    WHERE f.nParentID = nWorkPlaceID AND v.sSignInCode = sSignInCode;
END//

-- nResult: 1 signed in, 2 unknown code, 3 a workplace must be chosen (no plan today and none given),
-- 4 a work function must be chosen (the employee has several and none was given).
CREATE PROCEDURE ralvono_SignIn_SignIn61(IN nAllowWorkPlaceID INT, IN nViewWorkPlaceID INT, IN sSignInCode VARCHAR(20),
  IN guidSignInClient CHAR(36), IN nPlanWorkPlaceID INT, IN nWorkFunctionID INT)
proc: BEGIN
  DECLARE vEmp, vPlanWP, vPlanWF, vWP, vWF, vID INT DEFAULT NULL;
  SELECT e.nEmpID INTO vEmp FROM TEmployees e WHERE e.sSignInCode = sSignInCode AND e.bDeleted = 0 AND EXISTS (
    SELECT 1 FROM TEmpWorkPlaces w JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID
    WHERE w.nEmpID = e.nEmpID AND w.nRelStatus = 1 AND f.nParentID = nAllowWorkPlaceID) LIMIT 1;
  IF vEmp IS NULL THEN SELECT 2 AS nResult; LEAVE proc; END IF;
  SELECT p.nWorkPlaceID, p.nWorkFunctionID INTO vPlanWP, vPlanWF FROM TPlans p
    WHERE p.nEmpID = vEmp AND p.ndDate = PackedToday() ORDER BY p.ntBegin LIMIT 1;
  SELECT s.nSignInID INTO vID FROM VSignIns s WHERE s.nEmpID = vEmp LIMIT 1;
  IF vID IS NULL THEN
    SET vWP = COALESCE(nPlanWorkPlaceID, vPlanWP);
    IF vWP IS NULL THEN SELECT 3 AS nResult; LEAVE proc; END IF;
    SET vWF = COALESCE(nWorkFunctionID, vPlanWF);
    IF vWF IS NULL AND (SELECT COUNT(*) FROM TEmpWorkFunctions ef WHERE ef.nEmpID = vEmp) > 1 THEN
      SELECT 4 AS nResult; LEAVE proc;
    END IF;
    SET vWF = COALESCE(vWF, (SELECT MIN(ef.nWorkFunctionID) FROM TEmpWorkFunctions ef WHERE ef.nEmpID = vEmp), 3);
    INSERT INTO TSignIns (nEmpID, nWorkPlaceID, nWorkFunctionID, dtBegin, nCurrentStatus, guidSignInClient)
      VALUES (vEmp, vWP, vWF, NOW(), 2, guidSignInClient);
    SET vID = LAST_INSERT_ID();
  END IF;
  SELECT 1 AS nResult;
  SELECT v.nSignInID, v.nEmpID, v.sLabel, v.ndDate, v.ntBegin, v.nCurrentStatus, v.bOffline, v.sSignInCode, v.nWorkFunctionID, v.nWorkPlaceID
    FROM VSignIns v WHERE v.nSignInID = vID;
  SELECT b.* FROM VSignInBreaks b WHERE b.nSignInID = vID;
  SELECT p.nPlanTypeID, p.ntBegin, p.ntEnd, t.sLabel AS sPlanType, w.sLabel AS sWorkPlace, COALESCE(f.sLabel, '') AS sWorkFunction, p.sRemark
    FROM TPlans p JOIN TPlanTypes t ON t.nPlanTypeID = p.nPlanTypeID JOIN TWorkPlaces w ON w.nWorkPlaceID = p.nWorkPlaceID
    LEFT JOIN TWorkFunctions f ON f.nWorkFunctionID = p.nWorkFunctionID
    WHERE p.nEmpID = vEmp AND p.ndDate = PackedToday() ORDER BY p.ntBegin;
END//

-- Closes the sign-in at the given time (its open break too); shorter than nMinLength minutes it is
-- dropped, longer than nMaxLength it is cut to that length.
CREATE PROCEDURE SignOutAt(IN nSignInID INT, IN dtEnd DATETIME, IN nMinLength SMALLINT, IN nMaxLength SMALLINT)
BEGIN
  UPDATE TSignInBreaks b SET b.dtEnd = dtEnd WHERE b.nSignInID = nSignInID AND b.dtEnd IS NULL;
  UPDATE TSignIns s SET s.dtEnd = LEAST(dtEnd, s.dtBegin + INTERVAL nMaxLength MINUTE), s.nCurrentStatus = 4
    WHERE s.nSignInID = nSignInID AND s.dtEnd IS NULL;
  DELETE FROM TSignIns WHERE TSignIns.nSignInID = nSignInID AND TIMESTAMPDIFF(MINUTE, TSignIns.dtBegin, TSignIns.dtEnd) < nMinLength;
END//

CREATE PROCEDURE ralvono_SignIn_SignOut(IN nSignInID INT, IN nMinLength SMALLINT, IN nMaxLength SMALLINT)
  CALL SignOutAt(nSignInID, NOW(), nMinLength, nMaxLength)//

CREATE PROCEDURE BreakInAt(IN nSignInID INT, IN dtBegin DATETIME)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM TSignInBreaks b WHERE b.nSignInID = nSignInID AND b.dtEnd IS NULL) THEN
    INSERT INTO TSignInBreaks (nSignInID, dtBegin) VALUES (nSignInID, dtBegin);
  END IF;
  UPDATE TSignIns s SET s.nCurrentStatus = 3 WHERE s.nSignInID = nSignInID;
END//

CREATE PROCEDURE ralvono_SignIn_BreakIn61(IN nSignInID INT)
BEGIN
  CALL BreakInAt(nSignInID, NOW());
  SELECT v.nSignInID, v.nEmpID, v.sLabel, v.ndDate, v.ntBegin, v.nCurrentStatus, v.bOffline, v.sSignInCode, v.nWorkFunctionID, v.nWorkPlaceID
    FROM VSignIns v WHERE v.nSignInID = nSignInID;
  SELECT b.* FROM VSignInBreaks b WHERE b.nSignInID = nSignInID;
END//

CREATE PROCEDURE BreakOutAt(IN nSignInBreakID INT, IN dtEnd DATETIME)
BEGIN
  UPDATE TSignInBreaks b SET b.dtEnd = dtEnd WHERE b.nSignInBreakID = nSignInBreakID AND b.dtEnd IS NULL;
  UPDATE TSignIns s JOIN TSignInBreaks b ON b.nSignInID = s.nSignInID SET s.nCurrentStatus = 2
    WHERE b.nSignInBreakID = nSignInBreakID AND s.dtEnd IS NULL;
END//

CREATE PROCEDURE ralvono_SignIn_BreakOut(IN nSignInBreakID INT)
  CALL BreakOutAt(nSignInBreakID, NOW())//

-- Minutes of break taken in the sign-in so far, an open break counted up to now.
CREATE PROCEDURE ralvono_SignIn_QueAccBreakLength(IN nSignInID INT)
  SELECT COALESCE(SUM(TIMESTAMPDIFF(MINUTE, b.dtBegin, COALESCE(b.dtEnd, NOW()))), 0) FROM TSignInBreaks b WHERE b.nSignInID = nSignInID//

-- The workplace and those under it; with bPlanPlace only those that can be planned on.
CREATE PROCEDURE ralvono_SignIn_GetWorkPlaces(IN nWorkPlaceID INT, IN bPlanPlace TINYINT(1))
  SELECT w.nWorkPlaceID, w.sLabel FROM TWorkPlaces w JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID
  WHERE f.nParentID = nWorkPlaceID AND (bPlanPlace = 0 OR w.bPlanPlace = 1) ORDER BY w.nWorkPlaceID//

CREATE PROCEDURE ralvono_SignIn_GetWorkFunctions(IN nWorkPlaceID INT)
  SELECT f.nWorkFunctionID, f.sLabel FROM TWorkFunctions f JOIN TWorkPlace_Flattened t ON t.nChildID = f.nWorkPlaceID
  WHERE t.nParentID = nWorkPlaceID ORDER BY f.nWorkFunctionID//

CREATE PROCEDURE ralvono_SignIn_GetOfflineBaseData(IN nWorkplaceID INT)
BEGIN
  SELECT DISTINCT e.nEmpID, e.sName, e.sSignInCode FROM TEmployees e JOIN TEmpWorkPlaces w ON w.nEmpID = e.nEmpID
    JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID WHERE f.nParentID = nWorkplaceID AND e.bDeleted = 0 AND e.sSignInCode <> '';
  SELECT f.nWorkFunctionID, f.sLabel FROM TWorkFunctions f JOIN TWorkPlace_Flattened t ON t.nChildID = f.nWorkPlaceID
    WHERE t.nParentID = nWorkplaceID;
  SELECT DISTINCT p.nFingerprintID, p.nEmpID, b.data FROM TEmpFingerprints p JOIN TBlobs b ON b.nBlobID = p.nBlobID
    JOIN TEmpWorkPlaces w ON w.nEmpID = p.nEmpID JOIN TWorkPlace_Flattened f ON f.nChildID = w.nWorkPlaceID WHERE f.nParentID = nWorkplaceID;
END//

CREATE PROCEDURE ralvono_SignIn_InsertOfflineEntry(IN nOfflineActionID INT, IN bCompleted TINYINT(1), IN dtActionTime DATETIME,
  IN nInterpretCnt INT, IN nActionType TINYINT UNSIGNED, IN dtOfflineBeginTime DATETIME, IN guidSignInClient CHAR(36), IN nEmpID INT,
  IN nFingerprintID INT, IN nWorkFunctionID INT, IN sClientVersion VARCHAR(50), IN nWorkplaceID INT)
  INSERT INTO TOfflineEntries (nOfflineActionID, bCompleted, dtActionTime, nInterpretCnt, nActionType, dtOfflineBeginTime,
    guidSignInClient, nEmpID, nFingerprintID, nWorkFunctionID, sClientVersion, nWorkplaceID)
  VALUES (nOfflineActionID, bCompleted, dtActionTime, nInterpretCnt, nActionType, dtOfflineBeginTime,
    guidSignInClient, nEmpID, nFingerprintID, nWorkFunctionID, sClientVersion, nWorkplaceID)//

-- Turns the workplace's uploaded offline entries into sign-ins, breaks and sign-outs, in time order.
-- Action types: 1 sign in, 2 sign out, 3 break start, 4 break end.
CREATE PROCEDURE ralvono_SignIn_ResolveOfflineEntries(IN nWorkPlaceID INT)
BEGIN
  DECLARE bDone INT DEFAULT 0;
  DECLARE vEntry, vType, vEmp, vWF, vSignIn, vBreak INT;
  DECLARE vTime DATETIME;
  DECLARE vGuid CHAR(36);
  DECLARE cur CURSOR FOR SELECT o.nOfflineEntryID, o.nActionType, o.nEmpID, o.nWorkFunctionID, o.dtActionTime, o.guidSignInClient
    FROM TOfflineEntries o WHERE o.nWorkplaceID = nWorkPlaceID AND o.bCompleted = 0 ORDER BY o.dtActionTime, o.nOfflineEntryID;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET bDone = 1;
  OPEN cur;
  next_entry: LOOP
    FETCH cur INTO vEntry, vType, vEmp, vWF, vTime, vGuid;
    IF bDone THEN LEAVE next_entry; END IF;
    SET vSignIn = (SELECT MAX(s.nSignInID) FROM TSignIns s WHERE s.nEmpID = vEmp AND s.dtEnd IS NULL);
    SET vBreak = (SELECT MAX(b.nSignInBreakID) FROM TSignInBreaks b WHERE b.nSignInID = vSignIn AND b.dtEnd IS NULL);
    IF vType = 1 AND vSignIn IS NULL THEN
      INSERT INTO TSignIns (nEmpID, nWorkPlaceID, nWorkFunctionID, dtBegin, nCurrentStatus, guidSignInClient, bOffline)
        VALUES (vEmp, nWorkPlaceID, vWF, vTime, 2, vGuid, 1);
    ELSEIF vType = 2 AND vSignIn IS NOT NULL THEN
      CALL SignOutAt(vSignIn, vTime, 0, 900);
    ELSEIF vType = 3 AND vSignIn IS NOT NULL THEN
      CALL BreakInAt(vSignIn, vTime);
    ELSEIF vType = 4 AND vBreak IS NOT NULL THEN
      CALL BreakOutAt(vBreak, vTime);
    END IF;
    UPDATE TOfflineEntries SET bCompleted = 1, nInterpretCnt = nInterpretCnt + 1 WHERE nOfflineEntryID = vEntry;
  END LOOP;
  CLOSE cur;
END//

CREATE PROCEDURE ralvono_SignIn_InsertUserMessage(IN nEmpID INT, IN ndDate INT, IN sText VARCHAR(500), IN bFlagApprove TINYINT(1))
  INSERT INTO TSignInUserMessages (nEmpID, ndDate, sText, bFlagApprove, dtCreated) VALUES (nEmpID, ndDate, sText, bFlagApprove, NOW())//

CREATE PROCEDURE ralvono_QueServerTimeAdjusted(IN nWorkPlaceID INT)
  SELECT NOW() + INTERVAL COALESCE((SELECT w.nTimeOffsetMin FROM TWorkPlaces w WHERE w.nWorkPlaceID = nWorkPlaceID), 0) MINUTE//

CREATE PROCEDURE ralvono_DoLogAction(IN nUserID INT, IN guidInst CHAR(36), IN nLogType TINYINT UNSIGNED, IN sMsg VARCHAR(1000), IN nWorkPlaceID INT)
  INSERT INTO TLogActions (nUserID, guidInst, nLogType, sMsg, nWorkPlaceID, dtCreated) VALUES (nUserID, guidInst, nLogType, sMsg, nWorkPlaceID, NOW())//

CREATE PROCEDURE ralvono_DoInsertEmpFingerprint2(IN nEmpID INT, IN nBlobID INT, IN nUserID INT)
  INSERT INTO TEmpFingerprints (nEmpID, nBlobID, nUserID) VALUES (nEmpID, nBlobID, nUserID)//

CREATE PROCEDURE ralvono_DoDeleteEmpFingerprint(IN nEmpID INT)
BEGIN
  DELETE b FROM TBlobs b JOIN TEmpFingerprints p ON p.nBlobID = b.nBlobID WHERE p.nEmpID = nEmpID;
  DELETE FROM TEmpFingerprints WHERE TEmpFingerprints.nEmpID = nEmpID;
END//

DELIMITER ;

-- Seed data: top workplace 10 with shops 11 and 12; top workplace 20 with one shop 21.
INSERT INTO TWorkPlaces (nWorkPlaceID, sLabel, nParentID, bPlanPlace) VALUES (10, 'Butik Nord', NULL, 0), (11, 'Nord Kasse', 10, 1),
  (12, 'Nord Lager', 10, 1), (20, 'Butik Syd', NULL, 0), (21, 'Syd Butik', 20, 1);
INSERT INTO TWorkPlace_Flattened VALUES (10, 10), (11, 11), (12, 12), (10, 11), (10, 12), (20, 20), (21, 21), (20, 21);
INSERT INTO TEmployees (nEmpID, sName, sSignInCode, sEmpCode) VALUES (1, 'Anne Hansen', '1001', 'E1'), (2, 'Bo Jensen', '1002', 'E2'),
  (3, 'Carla Nielsen', '1003', 'E3'), (4, 'Dan Larsen', '1004', 'E4'), (5, 'Eva Holm', '2001', 'E5');
INSERT INTO TEmpWorkPlaces (nEmpID, nWorkPlaceID) VALUES (1, 11), (2, 11), (3, 12), (4, 12), (5, 21);
INSERT INTO TEmployments (nEmpID, ndBegin, ndEnd) VALUES (1, 20200101, 20991231), (2, 20200101, 20991231), (3, 20200101, 20991231),
  (4, 20200101, 20991231), (5, 20200101, 20991231);
INSERT INTO TWorkFunctions VALUES (4, 10, 'Kasse'), (5, 10, 'Lager'), (6, 20, 'Butik');
INSERT INTO TEmpWorkFunctions VALUES (1, 4), (2, 4), (3, 5), (4, 4), (4, 5), (5, 6);
INSERT INTO TPlanTypes VALUES (4, 'Arbejde'), (5, 'Kursus');
-- Plans for today: Anne and Dan work, Bo is on a course; Carla and Eva have no plan.
INSERT INTO TPlans (nEmpID, ndDate, ntBegin, ntEnd, nPlanTypeID, nWorkPlaceID, nWorkFunctionID, sRemark) VALUES
  (1, PackedToday(), 480, 960, 4, 11, 4, 'Åbner butikken'), (2, PackedToday(), 540, 900, 5, 11, NULL, ''),
  (4, PackedToday(), 600, 1080, 4, 12, NULL, '');
INSERT INTO TSettings (nWorkPlaceID, sKey, sValue) VALUES
  (10, 'SignAllOutOnClose', 'False'), (10, 'ShowPlanOnSignIn', 'True'), (10, 'IgnoreSigninsLessThan', '0'),
  (10, 'UpdateInterval', '1'), (10, 'EnableBreaks', 'True'), (10, 'ShowUpdateButton', 'True'), (10, 'ShowAccBreak', 'True'),
  (10, 'SignInSort', '2'), (10, 'InterfaceType', '1'), (10, 'TouchDigitCnt', '4'), (10, 'AllowedWorkPlaceID', ''),
  (10, 'DisplayFingerprint', 'True'), (10, 'MatchingThreshold', '5'), (10, 'FingerprintMatchType', '5'),
  (10, 'FingerprintCaptureTimeout', '5000'), (10, 'FingerprintSecurityLevel', '5'), (10, 'FingerprintCaptureQuality', '50'),
  (10, 'FingerprintEnrollCode', 'FINGER-1234'), (10, 'MaximizeWindow', 'False'), (10, 'UseOfflineSystem', 'True'),
  (10, 'SendToBackground', 'False'), (10, 'UpdateClientInterval', '0'), (10, 'AutoUpdateVersionLimit', ''), (10, 'ShowSignedIn', 'True');
INSERT INTO TSettings (nWorkPlaceID, sKey, sValue) SELECT w.nWorkPlaceID, s.sKey, s.sValue FROM TSettings s JOIN TWorkPlaces w ON w.nWorkPlaceID <> 10
  WHERE s.nWorkPlaceID = 10;
-- User controls: 4 after sign-in, 5 after sign-out, 6 and 7 splash texts; control types 4 label, 5 button, 6 check box, 7 text box.
INSERT INTO TSignInUserControls VALUES
  (1, 10, 4, 1, 4, 'Husk at tjekke kassen', 20, '', 0),
  (2, 10, 4, 2, 6, 'Jeg har læst dagens besked', 20, 'Dagens besked læst', 1),
  (3, 10, 5, 1, 5, 'Jeg har haft pause', 20, 'Pause bekræftet', 1),
  (4, 10, 5, 2, 7, 'Bemærkning:', 20, 'Bemærkning', 0),
  (5, 10, 6, 1, 4, 'Velkommen på arbejde', 0, '', 0),
  (6, 10, 7, 1, 4, 'Tak for i dag', 0, '', 0);
INSERT INTO TSignInUserControls SELECT c.nSignInUserControlID, w.nWorkPlaceID, c.nDisplayType, c.nSort, c.nControlType, c.sText,
  c.nDelaySec, c.sLogText, c.bFlagApprove FROM TSignInUserControls c JOIN TWorkPlaces w ON w.nWorkPlaceID <> 10 WHERE c.nWorkPlaceID = 10;
-- Fingerprint templates (the simulated scanner's FIR text) of Anne and Bo.
INSERT INTO TBlobs (nBlobID, data) VALUES (1, 'FIR:anne-right-index'), (2, 'FIR:bo-right-index');
INSERT INTO TEmpFingerprints (nEmpID, nBlobID, nUserID) VALUES (1, 1, 5), (2, 2, 5);
INSERT INTO TLoginCodes VALUES ('GODKEND-4711');
INSERT INTO TCustomers VALUES ('org', 'kunde1');
-- The customer's client reaches the app server through Genuine Channels (gtcp).
INSERT INTO TCustomerConfig VALUES ('org', 'kunde1', 'TopWorkPlace', '10'),
  ('org', 'kunde1', 'AppServerUrl1', 'gtcp://127.0.0.1:{2}/AppServer{1}.rem'), ('org', 'kunde1', 'AppServerUrl1Label', 'Genuine TCP'),
  ('org', 'kunde1', 'AppServerPreferenceList', '1');
