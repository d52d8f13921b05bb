-- The game's database: schema and seed rows. Courses (word_dm.type): 0 cet4, 1 cet6, 2 考研, 3 GRE.
-- word_dm ids are consecutive in play order; the first group of each course is unlocked (star 0).
-- Creature names are made up; pic is a sprite name.
CREATE TABLE word_info (id INTEGER PRIMARY KEY AUTOINCREMENT, word TEXT, star INTEGER DEFAULT 0, groups INTEGER, pron1 TEXT, def TEXT, audio1 TEXT, pron2 TEXT, audio2 TEXT, remember INTEGER DEFAULT 0, error INTEGER DEFAULT 0, errorcount INTEGER DEFAULT 0, dgid INTEGER);
CREATE TABLE word_info_cet6 (id INTEGER PRIMARY KEY AUTOINCREMENT, word TEXT, star INTEGER DEFAULT 0, groups INTEGER, pron1 TEXT, def TEXT, audio1 TEXT, pron2 TEXT, audio2 TEXT, remember INTEGER DEFAULT 0, error INTEGER DEFAULT 0, errorcount INTEGER DEFAULT 0, dgid INTEGER);
CREATE TABLE word_info_grad (id INTEGER PRIMARY KEY AUTOINCREMENT, word TEXT, star INTEGER DEFAULT 0, groups INTEGER, pron1 TEXT, def TEXT, audio1 TEXT, pron2 TEXT, audio2 TEXT, remember INTEGER DEFAULT 0, error INTEGER DEFAULT 0, errorcount INTEGER DEFAULT 0, dgid INTEGER);
CREATE TABLE word_info_gre (id INTEGER PRIMARY KEY AUTOINCREMENT, word TEXT, star INTEGER DEFAULT 0, groups INTEGER, pron1 TEXT, def TEXT, audio1 TEXT, pron2 TEXT, audio2 TEXT, remember INTEGER DEFAULT 0, error INTEGER DEFAULT 0, errorcount INTEGER DEFAULT 0, dgid INTEGER);
CREATE TABLE word_dm (id INTEGER PRIMARY KEY AUTOINCREMENT, groupid INTEGER, dgid INTEGER, star INTEGER DEFAULT -1, highscore INTEGER DEFAULT 0, type INTEGER);
CREATE TABLE dm_info (id INTEGER PRIMARY KEY AUTOINCREMENT, cn TEXT, en TEXT, jp TEXT, lv TEXT, lvs TEXT, type TEXT, attr TEXT, belong TEXT, pic TEXT);
INSERT INTO dm_info (id, cn, en, pic) VALUES
(1, '霜角兽', 'Frosthorn', 'dm_frosthorn'),
(2, '焰尾兽', 'Flametail', 'dm_flametail'),
(3, '雷鳞兽', 'Thunderscale', 'dm_thunderscale'),
(4, '岩背兽', 'Rockback', 'dm_rockback'),
(5, '风翼兽', 'Galewing', 'dm_galewing');
INSERT INTO word_dm (id, groupid, dgid, star, type) VALUES
(1, 1, 1, 0, 0),
(2, 2, 2, 0, 1),
(3, 3, 2, -1, 1),
(4, 4, 3, -1, 1),
(5, 5, 4, 0, 2),
(6, 6, 5, 0, 3);
INSERT INTO word_info (word, groups, def, audio1, dgid) VALUES
('abandon', 1, 'v. 放弃', 'https://dict.example.com/voice/abandon.mp3', 1),
('ability', 1, 'n. 能力', 'https://dict.example.com/voice/ability.mp3', 1),
('absent', 1, 'adj. 缺席的', 'https://dict.example.com/voice/absent.mp3', 1),
('absorb', 1, 'v. 吸收', 'https://dict.example.com/voice/absorb.mp3', 1),
('abstract', 1, 'adj. 抽象的', 'https://dict.example.com/voice/abstract.mp3', 1);
INSERT INTO word_info_cet6 (word, groups, def, audio1, dgid) VALUES
('abnormal', 2, 'adj. 反常的', 'https://dict.example.com/voice/abnormal.mp3', 2),
('abolish', 2, 'v. 废除', 'https://dict.example.com/voice/abolish.mp3', 2),
('abrupt', 2, 'adj. 突然的', 'https://dict.example.com/voice/abrupt.mp3', 2),
('absurd', 2, 'adj. 荒谬的', 'https://dict.example.com/voice/absurd.mp3', 2),
('abundant', 2, 'adj. 丰富的', 'https://dict.example.com/voice/abundant.mp3', 2),
('academy', 3, 'n. 学院', 'https://dict.example.com/voice/academy.mp3', 2),
('accelerate', 3, 'v. 加速', 'https://dict.example.com/voice/accelerate.mp3', 2),
('accessory', 3, 'n. 附件', 'https://dict.example.com/voice/accessory.mp3', 2),
('accommodate', 3, 'v. 容纳', 'https://dict.example.com/voice/accommodate.mp3', 2),
('accumulate', 3, 'v. 积累', 'https://dict.example.com/voice/accumulate.mp3', 2),
('accurate', 4, 'adj. 准确的', 'https://dict.example.com/voice/accurate.mp3', 3),
('acknowledge', 4, 'v. 承认', 'https://dict.example.com/voice/acknowledge.mp3', 3),
('acquaint', 4, 'v. 使熟悉', 'https://dict.example.com/voice/acquaint.mp3', 3),
('adhere', 4, 'v. 坚持', 'https://dict.example.com/voice/adhere.mp3', 3),
('adjacent', 4, 'adj. 邻近的', 'https://dict.example.com/voice/adjacent.mp3', 3);
INSERT INTO word_info_grad (word, groups, def, audio1, dgid) VALUES
('abuse', 5, 'v. 滥用', 'https://dict.example.com/voice/abuse.mp3', 4),
('access', 5, 'n. 通道', 'https://dict.example.com/voice/access.mp3', 4),
('accompany', 5, 'v. 陪伴', 'https://dict.example.com/voice/accompany.mp3', 4),
('accomplish', 5, 'v. 完成', 'https://dict.example.com/voice/accomplish.mp3', 4),
('account', 5, 'n. 账户', 'https://dict.example.com/voice/account.mp3', 4);
INSERT INTO word_info_gre (word, groups, def, audio1, dgid) VALUES
('aberrant', 6, 'adj. 异常的', 'https://dict.example.com/voice/aberrant.mp3', 5),
('abstain', 6, 'v. 戒除', 'https://dict.example.com/voice/abstain.mp3', 5),
('acumen', 6, 'n. 敏锐', 'https://dict.example.com/voice/acumen.mp3', 5),
('adamant', 6, 'adj. 坚定不移的', 'https://dict.example.com/voice/adamant.mp3', 5),
('admonish', 6, 'v. 告诫', 'https://dict.example.com/voice/admonish.mp3', 5);
