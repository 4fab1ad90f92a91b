CREATE TABLE School (
  sID INTEGER PRIMARY KEY AUTOINCREMENT,
  sName TEXT,
  sGender YESNO,
  sRegion INTEGER,
  sArea INTEGER,
  sCity TEXT,
  sProvince TEXT,
  sGoverment YESNO,
  sTiming YESNO,
  sManagerName TEXT,
  Password TEXT,
  termID INTEGER DEFAULT 0
);

CREATE TABLE Term (
  tID INTEGER PRIMARY KEY AUTOINCREMENT,
  tName TEXT,
  tYear TEXT,
  sID INTEGER REFERENCES School (sID)
);

CREATE TABLE Major (
  mID INTEGER PRIMARY KEY AUTOINCREMENT,
  mName TEXT,
  mStandardNo TEXT,
  mMinEducation TEXT,
  mTheoricalDuration INTEGER,
  mOperableDuration INTEGER,
  mObserveDuration INTEGER,
  mProjectDuration INTEGER,
  mStartValidationDate TEXT,
  mEndValidationDate TEXT,
  mPreCourse TEXT,
  mDaraje TEXT,
  mDescription TEXT
);

CREATE TABLE Course (
  cID INTEGER PRIMARY KEY AUTOINCREMENT,
  mID INTEGER REFERENCES Major (mID),
  tID INTEGER REFERENCES Term (tID),
  cStartDate TEXT,
  cEndDate TEXT,
  cSecondTheoricalDate TEXT,
  cSecondOperableDate TEXT,
  cWeeklyDuration INTEGER,
  cCourseDuration INTEGER
);

CREATE TABLE Student (
  stID INTEGER PRIMARY KEY AUTOINCREMENT,
  cID INTEGER REFERENCES Course (cID),
  stFirstName TEXT,
  stLastName TEXT,
  stFatherName TEXT,
  stSertificateID TEXT,
  stBirthCity TEXT,
  stBirthYear TEXT,
  stNationalCode TEXT,
  stTheoricalResult DOUBLE,
  stOperableResult DOUBLE,
  stAverage DOUBLE,
  stuPercentAverage DOUBLE,
  stuLevel TEXT,
  stuResult TEXT,
  stuTeacher TEXT
);
