// The page in chromium, through the running site (start.sh starts it).
const { test, before, beforeEach, after } = require('node:test');
const assert = require('node:assert');
const { chromium } = require('playwright-core');

const sql = require('fs').readFileSync(__dirname + '/../002_TestCompositeControls/src/TestCompositeControls/App_Data/employee.sql', 'utf8');
const employees = [...sql.matchAll(/\(\d+, '(\w+)'/g)].map(m => m[1]);
let browser, page, box, list;
const items = () => list.evaluate(l => [...l.options].map(o => o.text));

before(async () => browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox'] }));
after(() => browser.close());
beforeEach(async () => {
    page = await browser.newPage();
    await page.goto('http://127.0.0.1:8080/Default.aspx');
    [box, list] = [page.locator('input[type=text]'), page.locator('select')];
});

test('the list holds the employees of employee.sql, text and value their first name', async () => {
    assert.deepStrictEqual(await list.evaluate(l => [...l.options].map(o => [o.text, o.value])), employees.map(n => [n, n]));
});

test('typing narrows the list without regard to case; clearing brings all back in order', async () => {
    for (const [keys, found] of [['jo', ['John', 'Joan', 'Joseph']], ['s', ['Joseph']], ['x', []]]) {
        await box.pressSequentially(keys);
        assert.deepStrictEqual(await items(), found);
    }
    await box.fill('');
    await box.press('Backspace');
    assert.deepStrictEqual(await items(), employees);
});

test('LoadResults with False compares case-sensitively', async () => {
    await box.fill('jo');
    await page.evaluate(() => LoadResults('PredictiveSearchControl1_ctl01', 'PredictiveSearchControl1_ctl00', 'False'));
    assert.deepStrictEqual(await items(), []);
});

test('picking an item puts its text in the box and hides the list; focusing the box shows it', async () => {
    await page.click('option[value=Mary]');
    assert.strictEqual(await box.inputValue(), 'Mary');
    assert.ok(await list.isHidden());
    await box.focus();
    assert.ok(await list.isVisible());
});
